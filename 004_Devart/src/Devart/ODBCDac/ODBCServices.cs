/*
 * Implements the ODBC data set services. TCustomODBCDataSetService creates the ODBC updater and
 * SQL generator and counts records by wrapping the query in SELECT count(*). It can also build key
 * field lists from the driver's SQLSpecialColumns result through TODBCMetaDataRecordSet. The
 * updater turns off savepoints, refresh by locking and batch updates, and copies record set
 * options to its update query. The SQL generator builds lock statements as an UPDATE and falls
 * back to a full insert when no field was modified. The script processor parses with the ODBC
 * parser, the dump processor reads through read-only one-way queries, and the small structs at the
 * end carry state from a method into its static helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.ODBCDac
{
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCDataSetService : TDADataSetService
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCDataSetServiceFactory : TDADataSetService.DataSetServiceFactory
		{
			public static ODBCDataSetServiceFactory Instance;

			public ODBCDataSetServiceFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCDataSetService).TypeHandle;
				this.FClassParent = TDADataSetService.DataSetServiceFactory.Instance;
			}

			static ODBCDataSetServiceFactory()
			{
				ODBCDataSetServiceFactory.Instance = new ODBCDataSetServiceFactory();
				// Instance is assigned before TCustomODBCDataSetService's static constructor is
				// forced, as for every factory here.
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataSetService).TypeHandle);
			}

			public override object CreateInstance(TMemDataSet AOwner)
			{
				object result = new TCustomODBCDataSetService(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCDataSetUpdater : TDADataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCDataSetUpdaterFactory : TDADataSetUpdater.DataSetUpdaterFactory
		{
			public static ODBCDataSetUpdaterFactory Instance;

			public ODBCDataSetUpdaterFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCDataSetUpdater).TypeHandle;
				this.FClassParent = TDADataSetUpdater.DataSetUpdaterFactory.Instance;
			}

			static ODBCDataSetUpdaterFactory()
			{
				ODBCDataSetUpdaterFactory.Instance = new ODBCDataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataSetUpdater).TypeHandle);
			}

			public override object CreateInstance(TDataSetService AOwner)
			{
				object result = new TCustomODBCDataSetUpdater(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCSQLGenerator : TDASQLGenerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCSQLGeneratorFactory : TDASQLGenerator.SQLGeneratorFactory
		{
			public static ODBCSQLGeneratorFactory Instance;

			public ODBCSQLGeneratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCSQLGenerator).TypeHandle;
				this.FClassParent = TDASQLGenerator.SQLGeneratorFactory.Prototype;
			}

			static ODBCSQLGeneratorFactory()
			{
				ODBCSQLGeneratorFactory.Instance = new ODBCSQLGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCSQLGenerator).TypeHandle);
			}

			public override object CreateInstance(TDADataSetService AOwner)
			{
				object result = new TCustomODBCSQLGenerator(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TODBCScriptProcessor : TDAScriptProcessor
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorClass
		{
			public static ODBCScriptProcessorFactory Instance;

			public ODBCScriptProcessorFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCScriptProcessor).TypeHandle;
				this.FClassParent = TDAScriptProcessor.ScriptProcessorClass._instance;
			}

			static ODBCScriptProcessorFactory()
			{
				ODBCScriptProcessorFactory.Instance = new ODBCScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCScriptProcessor).TypeHandle);
			}

			public override object CreateInstance(TDAScript Owner)
			{
				object result = new TODBCScriptProcessor(Owner);
				return result;
			}
		}
	}
}

namespace Devart.ODBCDac {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;

    [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
    public partial class TCustomODBCDataSetService : TDADataSetService {
        
        protected internal override void CreateDataSetUpdater() {
            this.SetDataSetUpdater(new TCustomODBCDataSetUpdater(this));
        }
        
        protected internal override void CreateSQLGenerator() {
            this.SetSQLGenerator(new TCustomODBCSQLGenerator(this));
        }
        
        /// <summary>
        /// False here, so GetDBKeyList takes the base key lookup. A subclass that returns true gets
        /// keys from SQLSpecialColumns instead.
        /// </summary>
        protected internal virtual bool KeysFromSpecialColumns() {
            bool Result = false;
            return Result;
        }
        
        protected internal override bool DetectCanModify() {
            bool Result;
            // The result is false only when the base check fails and the data set is either
            // read-only or has no modifiable field. E.g. base false, not read-only and one
            // modifiable field gives true.
            if ((!(base.DetectCanModify()) 
                        && (this.FDataSet.ReadOnly 
                        || !(this.FIsAnyFieldCanBeModified)))) {
                Result = false;
            }
            else {
                Result = true;
            }
            return Result;
        }
        
        protected internal override bool ExtFieldsInfoIsInternal() {
            bool Result = false;
            return Result;
        }
        
        protected internal virtual TCRRecordSet GetMetaDataRecordSet() {
            // Each call returns a new record set already bound to the data set's connection, and
            // the caller is left to free it.
            TCRRecordSet Result = new TODBCMetaDataRecordSet();
            Result.SetConnection(TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.UsedConnection()));
            return Result;
        }
        
        protected internal override bool PreventPSKeyFields(ref string PSKeyFields) {
            // Always true, and PSKeyFields is left unchanged.
            bool Result = true;
            return Result;
        }
        
        protected internal override int GetRecCount() {
            int Result = 0;
            TCustomDADataSet Qry;
            string SQLCount;
            TCustomDASQLMonitor.MonitorClass SQLMonitor;
            uint TimeStamp = 0;
            // The count runs the data set's final SQL after _SetOrderBy is given an empty order
            // list, nested as a derived table: SELECT count(*) FROM (<query>) t, with line breaks
            // around the query.
            SQLCount = this.FDataSet.FinalSQL;
            SQLCount = DBAccess._SetOrderBy(SQLCount, "", TODBCParser.ODBCParserFactory.SqlParserClass);
            SQLCount = (((("SELECT count(*) FROM (" + "\r\n") 
                        + SQLCount) 
                        + "\r\n") 
                        + ") t");
            (this.FUpdater as TCustomODBCDataSetUpdater).CheckUpdateQuery(TStatementType.stCustom);
            Qry = (this.FUpdater.UpdateQuery as TCustomDADataSet);
            Qry.SQL.Text = SQLCount;
            // The data set's parameters are copied, so a parameterized query counts the same rows.
            Qry.Params.Assign(this.FDataSet.Params);
            SQLMonitor = (TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.UsedConnection()) as TCustomDASQLMonitor.MonitorClass);
            if ((TCustomDASQLMonitor.HasMonitor(SQLMonitor) 
                        || this.FDataSet.Debug)) {
                // The monitor is called with true before Open and with false after the read, and
                // both calls share TimeStamp. It is called only when a monitor exists or Debug is
                // on, and an exception from Open skips the second call.
                TCustomDASQLMonitor.SQLExecute(SQLMonitor, this.FDataSet, SQLCount, Qry.Params, "Get RecordCount", ref TimeStamp, true);
            }
            Qry.Open();
            // An empty result leaves the count at 0.
            if (!(Qry.Eof)) {
                Result = Qry.Fields[0].AsInteger;
            }
            if ((TCustomDASQLMonitor.HasMonitor(SQLMonitor) 
                        || this.FDataSet.Debug)) {
                TCustomDASQLMonitor.SQLExecute(SQLMonitor, this.FDataSet, SQLCount, Qry.Params, "Get RecordCount", ref TimeStamp, false);
            }
            return Result;
        }
        
        public TCustomODBCDataSetService(TMemDataSet AOwner) : 
                base(AOwner) {
        }
        
        public override string GetDBKeyList(string TableName, [DefaultParameterValue("")] string IndexName) {
            string Result = null;
            TODBCMetaDataRecordSet Metadata;
            TMetaDataArgs MetaDataArgs;
            TSQLInfo SQLInfo;
            TODBCConnection Connection;
            IntPtr P;
            TExtTableInfo TableInfo = default(TExtTableInfo);
            if (!(this.KeysFromSpecialColumns())) {
                // The base lookup receives an empty index name rather than IndexName.
                Result = base.GetDBKeyList(TableName, "");
            }
            else {
                // The matching EndConnection sits in finally, so it runs even when the lookup
                // throws.
                this.BeginConnection();
                try {
                    Connection = (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.UsedConnection()) as TODBCConnection);
                    SQLInfo = this.GetICommand().SQLInfo;
                    // The table name is split into catalog, schema and table, and each part is
                    // normalized. A missing schema or catalog is filled from the connection's
                    // cached values, e.g. ORDERS alone is looked up under the cached schema and
                    // catalog.
                    SQLInfo.SplitObjectName(TableName, ref TableInfo);
                    TableInfo.Table = SQLInfo.NormalizeName(TableInfo.Table, false, true);
                    TableInfo.Schema = SQLInfo.NormalizeName(TableInfo.Schema, false, true);
                    if (string.IsNullOrEmpty(TableInfo.Schema)) {
                        TableInfo.Schema = Connection.GetCachedSchema();
                    }
                    TableInfo.Catalog = SQLInfo.NormalizeName(TableInfo.Catalog, false, true);
                    if (string.IsNullOrEmpty(TableInfo.Catalog)) {
                        TableInfo.Catalog = Connection.GetCachedCatalog();
                    }
                    Metadata = new TODBCMetaDataRecordSet();
                    try {
                        Metadata.SetConnection(Connection);
                        object FieldValue;
                        TODBCMetaDataCommand MetaDataCommand = (Metadata.GetCommand() as TODBCMetaDataCommand);
                        MetaDataCommand.MetaDataKind = TODBCMetaDataKind.mkSpecialColumns;
                        MetaDataArgs = MetaDataCommand.MetaDataArgs;
                        MetaDataArgs.CatalogName = TableInfo.Catalog;
                        MetaDataArgs.SchemaName = TableInfo.Schema;
                        MetaDataArgs.ObjectName = TableInfo.Table;
                        // In ODBC terms, SQL_BEST_ROWID asks for the best column set to identify a
                        // row, and SQL_SCOPE_SESSION asks for one that stays valid for the
                        // session. Param3 is passed as the Nullable argument.
                        MetaDataArgs.Param1 = (short)ODBCConsts.SQL_BEST_ROWID;
                        MetaDataArgs.Param2 = (short)ODBCConsts.SQL_SCOPE_SESSION;
                        MetaDataArgs.Param3 = 1;
                        Metadata.Open();
                        // One record buffer serves every row, and it is freed in finally even if a
                        // read fails.
                        Metadata.AllocRecBuf(out P);
                        try {
                            while (true) {
                                Metadata.GetNextRecord(P);
                                if (Metadata.Eof) {
                                    break;
                                }
                                // Values are joined with semicolons, e.g. rows ID and CODE give
                                // "ID;CODE". With no rows the result stays null.
                                if (!string.IsNullOrEmpty(Result)) {
                                    Result = (Result + ";");
                                }
                                Metadata.GetFieldAsVariant(2, P, out FieldValue);
                                Result = (Result + CRFunctions._VarToStr(FieldValue));
                            }
                        }
                        finally {
                            Metadata.FreeRecBuf(P);
                        }
                        Metadata.Close();
                    }
                    finally {
                        // Free runs in finally, so the metadata record set is released even when
                        // Open or a read throws. Close is reached only on success.
                        Metadata.Free();
                    }
                }
                finally {
                    this.EndConnection();
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Rewinds the record set and scans forward from its first row. On success it leaves the
        /// record set and Context.RecBuf on the matching row; false means the end was reached
        /// without a match.
        /// </summary>
        private static bool LocateRecordByField(ref LocateContext Context, int FieldNo, string Value) {
            bool Result;
            ((TMemData)(Context.RecordSet)).SetToBegin();
            object FieldValue;
            do {
                Context.RecordSet.GetNextRecord(Context.RecBuf);
                if (Context.RecordSet.Eof) {
                    Result = false;
                    return Result;
                }
                Context.RecordSet.GetFieldAsVariant(((ushort)(FieldNo)), Context.RecBuf, out FieldValue);
                // Unless IdentCase is icMixed, a match must be exact, and a null Value compares as
                // empty. With icMixed this test never breaks, and the loop condition ends the scan
                // at the first case-insensitive _SameText match.
                if ((Context.IdentCase != TIdentCase.icMixed 
                            && (CRFunctions._VarToStr(FieldValue) == (Value ?? "")))) {
                    break;
                }
            }
            while (Context.IdentCase != TIdentCase.icMixed || !CRFunctions._SameText(CRFunctions._VarToStr(FieldValue), Value));
            Result = true;
            return Result;
        }
        
        static TCustomODBCDataSetService() {
            // Forces ODBCServicesUni's static initialization before this class is used; the
            // updater, generator, script and dump processors do the same.
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
        }
    }
    
    [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
    public partial class TCustomODBCDataSetUpdater : TDADataSetUpdater {
        
        protected internal override void CheckUpdateQuery(TStatementType StatementType) {
            base.CheckUpdateQuery(StatementType);
        }
        
        /// <summary>
        /// ODBC updates use no savepoints. Like CanRefreshByLock and BatchUpdate below, this
        /// returns false.
        /// </summary>
        protected internal override bool SavepointAllowed() {
            bool Result = false;
            return Result;
        }
        
        protected internal override bool CanRefreshByLock() {
            bool Result = false;
            return Result;
        }
        
        protected internal override bool BatchUpdate() {
            bool Result = false;
            return Result;
        }
        
        protected internal override void SetUpdateQueryOptions(TStatementType StatementType) {
            RecordSetPair2 RecordSets = default(RecordSetPair2);
            // CheckIRecordSet runs first. Then property 1003 is copied from the data set's record
            // set to the update query's record set, and property 51 is set to false on the update
            // query's record set.
            this.CheckIRecordSet();
            RecordSets.SourceRecordSet = this.GetIRecordSet();
            RecordSets.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Ibc, (TCustomDADataSet)this.FUpdateQuery);
            CopyRecordSetProp(ref RecordSets, 1003);
            RecordSets.DestRecordSet.SetProp(51, false);
        }
        
        static TCustomODBCDataSetUpdater() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
        }
        
        public TCustomODBCDataSetUpdater(TDataSetService AOwner) : 
                base(AOwner) {
        }
        
        private static void CopyRecordSetProp(ref RecordSetPair2 RecordSets, int Prop) {
            object Value;
            // The value read from the source is written unchanged to the destination under the
            // same code.
            RecordSets.SourceRecordSet.GetProp(Prop, out Value);
            RecordSets.DestRecordSet.SetProp(Prop, Value);
        }
    }
    
    [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
    public partial class TCustomODBCSQLGenerator : TDASQLGenerator {
        
        protected internal override void GenerateLockSQL(TKeyAndDataFields KeyAndDataFields, [DefaultParameterValue(-1)] int Index) {
            TCRFieldDesc _DataFieldDesc;
            UpdateSqlContext Context = default(UpdateSqlContext);
            Context.KeyAndDataFields = KeyAndDataFields;
            TCRFieldDesc[] DataFieldDescs = Context.KeyAndDataFields.DataFieldDescs;
            if ((((DataFieldDescs != null ? DataFieldDescs.Length : 0) - 1) 
                        > 0)) {
                this.FHeaderSB.Append("UPDATE ");
                this.FHeaderSB.Append(this.SQLInfo().NormalizeName(this.FTableInfo.TableNameFull, this.FDataSet.Options.QuoteNames, false));
                this.FHeaderSB.Append("\r\nSET\r\n  ");
                _DataFieldDesc = Context.KeyAndDataFields.DataFieldDescs[0];
                this.FFldSB.Append(_DataFieldDesc.ActualNameQuoted(this.SQLInfo(), this.FDataSet.Options.QuoteNames));
                this.FFldSB.Append(" = ");
                this.AddParam(this.FFldSB, _DataFieldDesc, TStatementType.stLock, TParamType.ptUnknown, Index, false);
                this.FMiddleSB.Append("\r\nWHERE\r\n  ");
                // The WHERE conditions are written into FCondSB by GenerateUpdateConditions.
                GenerateUpdateConditions(ref Context, this);
            }
        }
        
        protected internal override void GenerateInsertSQL(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly, [DefaultParameterValue(-1)] int Index) {
            base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            // When the modified-only insert produced no field list, e.g. a new record with no
            // field assigned, the builders are cleared and the insert is generated again with
            // every field.
            if ((this.FFldSB.Length == 0)) {
                this.Clear();
                base.GenerateInsertSQL(KeyAndDataFields, false, Index);
            }
        }
        
        static TCustomODBCSQLGenerator() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
        }
        
        public TCustomODBCSQLGenerator(TDADataSetService AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Builds the WHERE conditions from one list: the data fields (the key fields at design
        /// time), followed by every read-only key field. E.g. data [A, B] and keys [K1 read-only,
        /// K2] give [A, B, K1]. The key list is then emptied, so GenerateConditions uses only that
        /// list.
        /// </summary>
        private static void GenerateUpdateConditions(ref UpdateSqlContext Context, TCustomODBCSQLGenerator Self) {
            int I;
            TKeyAndDataFields KeyAndDataFields = default(TKeyAndDataFields);
            if (((TComponentHelper.get_ComponentState(Self.FDataSet) & TComponentState.csDesigning) 
                        != 0)) {
                KeyAndDataFields.DataFieldDescs = Context.KeyAndDataFields.KeyFieldDescs;
            }
            else {
                KeyAndDataFields.DataFieldDescs = Context.KeyAndDataFields.DataFieldDescs;
            }
            TCRFieldDesc[] KeyFieldDescs = Context.KeyAndDataFields.KeyFieldDescs;
            int KeyCount = (KeyFieldDescs != null ? KeyFieldDescs.Length : 0);
            for (I = 0; I < KeyCount; I = (I + 1)) {
                if (Context.KeyAndDataFields.KeyFieldDescs[I].ReadOnly) {
                    TCRFieldDesc[] OldDescs = KeyAndDataFields.DataFieldDescs;
                    int NewLength = ((OldDescs != null ? OldDescs.Length : 0) + 1);
                    TCRFieldDesc[] NewDescs = new TCRFieldDesc[NewLength];
                    // The list grows by copying into a new array one element longer for each
                    // read-only key.
                    if ((OldDescs != null)) {
                        Array.Copy(OldDescs, NewDescs, OldDescs.Length);
                    }
                    NewDescs[(NewLength - 1)] = Context.KeyAndDataFields.KeyFieldDescs[I];
                    KeyAndDataFields.DataFieldDescs = NewDescs;
                }
            }
            KeyAndDataFields.KeyFieldDescs = new TCRFieldDesc[0];
            Self.GenerateConditions(Self.FCondSB, TStatementType.stUpdate, false, KeyAndDataFields, -1);
        }
    }
    
    [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
    public partial class TODBCScriptProcessor : TDAScriptProcessor {
        
        protected internal override TSQLParser.SqlParserClass GetParserClass() {
            // Scripts are parsed with the same ODBC parser class that GetRecCount passes to
            // _SetOrderBy.
            TSQLParser.SqlParserClass Result = TODBCParser.ODBCParserFactory.SqlParserClass;
            return Result;
        }
        
        static TODBCScriptProcessor() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
        }
        
        public TODBCScriptProcessor(TDAScript Owner) : 
                base(Owner) {
        }
    }
    

    [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
    public partial class TCustomODBCDumpProcessor : TDADumpProcessor {
        
        public override TCustomDADataSet CreateQuery() {
            // Dump queries are read-only and one-way, and their connection is checked at once.
            // Property 51 is set to false on their record set, as SetUpdateQueryOptions does for
            // update queries.
            TCustomDADataSet Query = this.GetConnection().CreateDataSet();
            Query.ReadOnly = true;
            Query.UniDirectional = true;
            TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Query);
            TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Query).SetProp(51, false);
            return Query;
        }
        
        static TCustomODBCDumpProcessor() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
        }
        
        public TCustomODBCDumpProcessor(TDADump Owner) : 
                base(Owner) {
        }
    }

	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCDumpProcessor : TDADumpProcessor
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCDumpProcessorFactory : TDADumpProcessor.DADumpProcessorClass
		{
			public static ODBCDumpProcessorFactory Instance;

			public ODBCDumpProcessorFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCDumpProcessor).TypeHandle;
				this.FClassParent = TDADumpProcessor.DADumpProcessorClass._instance;
			}

			static ODBCDumpProcessorFactory()
			{
				// Instance is set before TCustomODBCDumpProcessor's static constructor is forced.
				ODBCDumpProcessorFactory.Instance = new ODBCDumpProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDumpProcessor).TypeHandle);
			}

			public override object CreateInstance(TDADump Owner)
			{
				object result = new TCustomODBCDumpProcessor(Owner);
				return result;
			}
		}
	}
	// The unit's local records: the state its nested Delphi routines shared with their caller.
	internal struct LocateContext
	{
		public TCRRecordSet RecordSet;
		/// <summary>
		/// GetNextRecord fills this buffer, and after a successful LocateRecordByField it holds the
		/// matched row.
		/// </summary>
		public IntPtr RecBuf;
		/// <summary>
		/// Selects exact matching (any value but icMixed) or case-insensitive matching (icMixed).
		/// </summary>
		public TIdentCase IdentCase;
	}

	internal struct RecordSetPair2
	{
		/// <summary>
		/// CopyRecordSetProp reads each option from SourceRecordSet and writes it to DestRecordSet.
		/// </summary>
		public TCRRecordSet SourceRecordSet;
		public TCRRecordSet DestRecordSet;
	}

	internal struct UpdateSqlContext
	{
		/// <summary>
		/// Carries the key and data field lists from GenerateLockSQL into GenerateUpdateConditions.
		/// </summary>
		public TKeyAndDataFields KeyAndDataFields;
	}
}
