/*
 * Supplies the SQLite-specific parts of a data set's update services: a service that finds the
 * identity column and reads table metadata, an updater that reads the last inserted id, and a SQL
 * generator for INSERT statements. The service creates the updater and the generator through its
 * factory overrides. Later it borrows the updater's update query for its own helper statements,
 * calling CheckUpdateQuery first so that query is ready. InitUpdatingTableFields marks the rowid
 * column as auto-increment and copies column defaults, and GetRecCount wraps the data set's final
 * SQL in a count query. Each class's static constructor first runs the static constructor of the
 * unit class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.SQLiteDac
{
  [TUnitName("Devart.SQLiteDac.LiteServicesUni")]
  public partial class TCustomLiteDataSetService : TDADataSetService
  {
    protected internal override void CreateDataSetUpdater()
    {
      this.SetDataSetUpdater(new TCustomLiteDataSetUpdater(this));
    }
    
    protected internal override void CreateSQLGenerator()
    {
      this.SetSQLGenerator(new TCustomLiteSQLGenerator(this));
    }
    
    protected internal override bool IdentityFieldIsData()
    {
      bool idBoolean1 = true;
      return idBoolean1;
    }
    
    protected internal override bool DetectCanModify()
    {
      // The data set is modifiable if the base check passes, or if it is not read-only and at
      // least one field can be modified.
      bool result = base.DetectCanModify() || !this.FDataSet.ReadOnly && this.FIsAnyFieldCanBeModified;
      return result;
    }
    
    protected internal override TCRFieldDesc DetectIdentityField()
    {
      TCRFieldDesc result = null;
      TCRRecordSet Recordset = this.GetIRecordSet();
      // Takes the first field whose actual name is "rowid", ignoring case, and that belongs to the
      // updating table. The result is null when there is no such field, for example when rowid
      // comes from another table in a join.
      for (int idx = 0; idx <= Recordset.FieldCount - 1; idx++)
      {
        TCRFieldDesc Field = Recordset.Fields[idx] as TCRFieldDesc;
        if (SysUtils.CompareText(Field.ActualName, "rowid") == 0 && object.Equals((object) Field.TableInfo, (object) this.UpdatingTableInfo))
        {
          result = Field;
          break;
        }
      }
      return result;
    }
    
    protected internal override bool ExtFieldsInfoIsInternal()
    {
      bool Result = false;
      TCRConnection FConnection = this.GetIConnection();
      // Connections that are not SQLite connections give false, as do SQLite connections whose API
      // reports no metadata support.
      if (FConnection is TSQLiteConnection)
        Result = (FConnection as TSQLiteConnection).API.IsMetaDataAPIAvailable();
      return Result;
    }
    
    protected internal override void InitUpdatingTableFields()
    {
      base.InitUpdatingTableFields();
      TDAMetaData ExtTable = (TDAMetaData) null;
      TFieldDesc fd = (TFieldDesc) null;
      TField F = (TField) null;
      object v;
      // The record-set property numbered 51 is read as a boolean. Together with the DefaultValues
      // option, it decides whether column metadata is fetched.
      this.GetIRecordSet().GetProp(51, out v);
      bool IsActive = VariantHelper.op_Implicit(v);
      // Nothing is fetched unless an updating table was resolved, meaning the index is not -1.
      if ((this.FDataSet.Options.DefaultValues || IsActive) && this.UpdatingTableInfoIdx != -1)
      {
        TExtTableInfo info = new TExtTableInfo();
        Units.LiteClassesUni.SQLiteInfo.SplitObjectName(this.GetTablesInfo()[this.FUpdatingTableInfoIdx].TableName, ref info);
        string table = info.Table;
        // The server fills only the column that is the table's rowid: its INTEGER PRIMARY KEY, the
        // one primary key SQLite keeps no index for.
        (this.FUpdater as TCustomLiteDataSetUpdater).CheckUpdateQuery(TStatementType.stCustom);
        TCustomDADataSet RowIdQuery = this.FUpdater.UpdateQuery as TCustomDADataSet;
        RowIdQuery.SQL.Text = "SELECT p.name FROM pragma_table_info(:name) p WHERE p.pk = 1 AND NOT EXISTS (SELECT 1 FROM pragma_index_list(p.arg) WHERE origin = 'pk')";
        RowIdQuery.Params.ParamByName("name").AsString = table;
        RowIdQuery.Open();
        // When the query returns no row, the table has no such column and RowId stays empty.
        string RowId = RowIdQuery.Eof ? "" : RowIdQuery.Fields[0].AsString;
        RowIdQuery.Close();
        // The metadata component is created without an owner, so the finally block frees it even
        // if Open or the loop throws.
        ExtTable = new TDAMetaData((TComponent) null);
        try
        {
          ExtTable.Connection = this.UsedConnection();
          ExtTable.MetaDataKind = "Columns";
          ExtTable.Restrictions.Text = "table_name=" + table;
          ExtTable.Open();
          while (!ExtTable.Eof)
          {
            string name = ExtTable.FieldByName("COLUMN_NAME").AsString;
            // Looks the field up by name first and then by actual name, so a column that is
            // aliased in the select still matches.
            fd = this.GetIRecordSet().FindField(name);
            if (fd == null)
              fd = this.GetIRecordSet().FindFieldByActualName(name);
            if (fd != null)
              F = this.FDataSet.GetField(fd);
            else
              F = (TField) null;
            if (F != null)
            {
              // The match ignores case, so a column named "Id" matches a RowId of "id".
              if (SysUtils.CompareText(name, RowId) == 0)
              {
                fd.IsAutoIncrement = true;
                F.AutoGenerateValue = TAutoRefreshFlag.arAutoInc;
                this.FIdentityField = fd as TCRFieldDesc;
              }
              // Defaults are copied only when the DefaultValues option is on and the metadata
              // holds a non-null default. If only the property 51 flag is set, the loop assigns
              // the identity field alone.
              if (this.FDataSet.Options.DefaultValues && !ExtTable.FieldByName("DEFAULT_VALUE").IsNull)
              {
                string value = ExtTable.FieldByName("DEFAULT_VALUE").AsString;
                F.DefaultExpression = value;
              }
            }
            ExtTable.Next();
          }
        }
        finally
        {
          ExtTable.Free();
        }
      }
    }
    
    protected internal override bool PreventPSKeyFields(ref string PSKeyFields)
    {
      bool Result = true;
      return Result;
    }
    
    protected internal override int GetRecCount()
    {
      int themresult = 0;
      string query = this.FDataSet.FinalSQL;
      // _SetOrderBy is given an empty ordering, so the subquery is counted without the data set's
      // sort.
      query = DBAccess._SetOrderBy(query, "", TLiteParser.LiteParserMeta.Instance);
      query = "SELECT count(*) FROM (\r\n" + query + "\r\n" + ")";
      (this.FUpdater as TCustomLiteDataSetUpdater).CheckUpdateQuery(TStatementType.stCustom);
      TCustomDADataSet UpdateQuery = this.FUpdater.UpdateQuery as TCustomDADataSet;
      UpdateQuery.SQL.Text = query;
      // The data set's parameters are copied so that placeholders in the final SQL bind to the
      // same values inside the count query.
      UpdateQuery.Params.Assign((MarshalByRefObject) this.FDataSet.Params);
      TCustomDASQLMonitor.MonitorClass mon = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.UsedConnection()) as TCustomDASQLMonitor.MonitorClass;
      uint time = 0;
      // The monitor is told about the count query twice, before the open with true and after it
      // with false. Both calls share the time variable.
      if (TCustomDASQLMonitor.HasMonitor(mon) || this.FDataSet.Debug)
        TCustomDASQLMonitor.SQLExecute(mon, this.FDataSet, query, UpdateQuery.Params, "Get RecordCount", ref time, true);
      UpdateQuery.Open();
      // The result is 0 when the count query returns no row.
      if (!UpdateQuery.Eof)
        themresult = UpdateQuery.Fields[0].AsInteger;
      if (TCustomDASQLMonitor.HasMonitor(mon) || this.FDataSet.Debug)
        TCustomDASQLMonitor.SQLExecute(mon, this.FDataSet, query, UpdateQuery.Params, "Get RecordCount", ref time, false);
      return themresult;
    }
    
    static TCustomLiteDataSetService()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.LiteServicesUni).TypeHandle);
    }
    
    public TCustomLiteDataSetService(TMemDataSet AOwner) : base(AOwner)
    {
    }
    
    public override bool SetProp(int Prop, [Variant] object Value)
    {
      bool Result = base.SetProp(Prop, Value);
      return Result;
    }
    
    /// <summary>
    /// Walks the metadata rows from the start and compares each row's FieldNo value, as a string
    /// and ignoring case, with Value. It returns true at the first match, leaving that row in
    /// RecBuf, and false at the end.
    /// </summary>
    private static bool LocateFieldValue(ref RecordBufferContext Context, int FieldNo, string Value)
    {
      Context.MetaData.SetToBegin();
      object val;
      while (true)
      {
        Context.MetaData.GetNextRecord(Context.RecBuf);
        if (Context.MetaData.Eof)
          return false;
        Context.MetaData.GetFieldAsVariant((ushort) FieldNo, Context.RecBuf, out val);
        if (CRFunctions._SameText(CRFunctions._VarToStr(val), Value))
          return true;
      }
    }
  }
  
  [TUnitName("Devart.SQLiteDac.LiteServicesUni")]
  public partial class TCustomLiteDataSetUpdater : TDADataSetUpdater
  {
    protected internal override void CheckUpdateQuery(TStatementType StatementType)
    {
      base.CheckUpdateQuery(StatementType);
    }
    
    protected internal override bool BatchUpdate()
    {
      bool Result = false;
      return Result;
    }
    
    protected internal override void SetUpdateQueryOptions(TStatementType StatementType)
    {
      this.CheckIRecordSet();
      RecordSetPair Pair;
      Pair.SourceRecordSet = this.GetIRecordSet();
      Pair.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Ibc, (TCustomDADataSet) this.FUpdateQuery);
      // Property 51 is cleared on the update query's record set before the query is used.
      Pair.DestRecordSet.SetProp(51, (object) VariantHelper.op_Implicit(false));
    }
    
    protected internal override bool GetIdentityFieldValue([Variant] out object Value)
    {
      // The identity value is the last insert id reported for the update query. The method always
      // returns true, so callers treat the value as available.
      Value = (object) VariantHelper.op_Implicit(TDBAccessUtils.GetLastInsertId(TDBAccessUtils.DBAccessUtilsFactory.Ibc, (TCustomDADataSet) this.FUpdateQuery));
      bool Result = true;
      return Result;
    }
    
    static TCustomLiteDataSetUpdater()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.LiteServicesUni).TypeHandle);
    }
    
    public TCustomLiteDataSetUpdater(TDataSetService AOwner) : base(AOwner)
    {
    }
    
    /// <summary>
    /// Copies one numbered property from the source record set to the destination record set.
    /// </summary>
    private static void CopyRecordSetProp(ref RecordSetPair Pair, int Prop)
    {
      object DataBuffer;
      Pair.SourceRecordSet.GetProp(Prop, out DataBuffer);
      Pair.DestRecordSet.SetProp(Prop, DataBuffer);
    }
  }
  
  [TUnitName("Devart.SQLiteDac.LiteServicesUni")]
  public partial class TCustomLiteSQLGenerator : TDASQLGenerator
  {
    protected internal override void GenerateInsertSQL(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly, [DefaultParameterValue(-1)][Optional] int Index)
    {
      // The base pass may leave the field list empty, for example for a new record with no
      // modified fields. In that case the generator state is cleared and the statement is rebuilt
      // with ModifiedFieldsOnly set to false, so every data field is included.
      base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
      if (this.FFldSB.Length == 0)
      {
        this.Clear();
        base.GenerateInsertSQL(KeyAndDataFields, false, Index);
      }
    }
    
    static TCustomLiteSQLGenerator()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.LiteServicesUni).TypeHandle);
    }
    
    public TCustomLiteSQLGenerator(TDADataSetService AOwner) : base(AOwner)
    {
    }
  }
}
