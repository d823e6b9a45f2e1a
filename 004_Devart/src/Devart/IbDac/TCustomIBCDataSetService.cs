/*
 * Supplies the dataset-side services for this connection family: it creates the updater and SQL
 * generator, finds identity, key-generator and hidden fields, and sets numeric ranges and default
 * expressions on fields. It reads column defaults from the server's RDB$ system tables and
 * rewrites the dataset's final SQL into a COUNT(*) query to get record counts. Both of these run
 * as helper queries on the updater's own query object, so FUpdater must be set first, which
 * CreateDataSetUpdater does through SetDataSetUpdater. SetProp stores the generator name, mode and
 * step that DetectKeyGeneratorField and the updater rely on.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace Devart.IbDac
{
  [Borland.Delphi.TUnitNameAttribute("Devart.IbDac.IBCServicesUni")]
  public partial class TCustomIBCDataSetService : TDADataSetService
  {

    /// <summary>
    /// Typed copy of the base updater, kept in step by SetDataSetUpdater; it is null when the
    /// updater assigned there is of another type.
    /// </summary>
    protected internal TCustomIBCDataSetUpdater FUpdater;
    /// <summary>
    /// Set through SetProp 101. When it is blank after trimming, DetectKeyGeneratorField finds no
    /// field.
    /// </summary>
    protected internal String FKeyGenerator;
    /// <summary>
    /// Starts as _gmPost in the constructor and is changed through SetProp 102.
    /// </summary>
    protected internal _TGeneratorMode FGeneratorMode;
    /// <summary>
    /// Starts at 1 in the constructor and is changed through SetProp 103.
    /// </summary>
    protected internal int FGeneratorStep;

    /// <summary>
    /// Goes through SetDataSetUpdater rather than the base field alone, so that FUpdater is filled
    /// as well.
    /// </summary>
    protected internal override void CreateDataSetUpdater()
    {
      SetDataSetUpdater(new TCustomIBCDataSetUpdater(this));
    }

    protected internal override void SetDataSetUpdater(TDataSetUpdater Value)
    {
      base.SetDataSetUpdater(Value);
      FUpdater = Value as TCustomIBCDataSetUpdater;
    }

    protected internal override void CreateSQLGenerator()
    {
      SetSQLGenerator(new TCustomIBCSQLGenerator(this));
    }

    /// <summary>
    /// Forwards unchanged to the base; IsDMLRefresh, IsAutoCommit and SetAutoCommit below do the
    /// same. Because they are declared with new, a call through a base-typed reference goes
    /// straight to the base member.
    /// </summary>
    protected internal new TCustomDAConnection UsedConnection()
    {
      TCustomDAConnection Result;

      Result = base.UsedConnection();
      return Result;
    }

    protected internal new bool IsDMLRefresh()
    {
      bool Result;

      Result = base.IsDMLRefresh();
      return Result;
    }

    protected internal new bool IsAutoCommit()
    {
      bool Result;

      Result = base.IsAutoCommit();
      return Result;
    }

    protected internal new void SetAutoCommit(bool Value)
    {
      base.SetAutoCommit(Value);
    }

    /// <summary>
    /// Looks up the dataset field with the FieldDef's name and limits its MinValue and MaxValue to
    /// what the column type can hold. A missing field fails the TNumericField test and is skipped,
    /// and numeric types not listed keep their ranges.
    /// </summary>
    public override void SetNumberRange(TFieldDef FieldDef)
    {
      TField Field = FDataSet.FindField(FieldDef.Name);
      if (Field is TNumericField)
      {
        TFieldDesc fd = FDataSet.GetFieldDesc(Field);
        switch (Field.DataType)
        {
          case TFieldType.ftSmallint:
                ((TSmallintField)Field).MinValue = -32768;
                ((TSmallintField)Field).MaxValue = 32767;
                break;
          case TFieldType.ftInteger:
                ((TIntegerField)Field).MinValue = int.MinValue;
                ((TIntegerField)Field).MaxValue = int.MaxValue;
                break;
          case TFieldType.ftFloat:
                ((TFloatField)Field).MaxValue = 1.7e+308;
                ((TFloatField)Field).MinValue = -1.7e+308;
                break;
          case TFieldType.ftBCD:
                // Integer digits are Length minus Scale, capped at 14. For Length 10 and Scale 2,
                // Size is 8 and MaxValue is 10^8 - 10^-2 = 99999999.99. For Length 18 and Scale 4
                // the cap gives 10^14 - 0.0001.
                int Size = fd.Length - fd.Scale;
                if (Size > 14)
                  Size = 14;
                ((TBCDField)Field).MaxValue = (Borland.Delphi.Currency)(Borland.Vcl.Units.Math.IntPower(10d, Size) - Borland.Vcl.Units.Math.IntPower(10d, -fd.Scale));
                ((TBCDField)Field).MinValue = -((TBCDField)Field).MaxValue;
                break;
          case TFieldType.ftLargeint:
                ((TLargeintField)Field).MinValue = long.MinValue;
                ((TLargeintField)Field).MaxValue = long.MaxValue;
                break;
          case TFieldType.ftFMTBcd:
                // Unlike ftBCD, the integer digits are not capped. The range is worked out as a
                // double and stored as text via FloatToStr, so it follows the locale's number
                // format. The minimum is the negated maximum.
                Double d = unchecked(Borland.Vcl.Units.Math.IntPower(10d, fd.Length - fd.Scale) - Borland.Vcl.Units.Math.IntPower(10d, -fd.Scale));
                ((TFMTBCDField)Field).MaxValue = SysUtils.FloatToStr(d);
                ((TFMTBCDField)Field).MinValue = SysUtils.FloatToStr(unchecked(-d));
                break;
        }
      }
    }

    /// <summary>
    /// Returns the first field descriptor with SubDataType 101 that belongs to the updating table.
    /// It returns null when there is no updating table or no descriptor matches.
    /// </summary>
    protected internal override TCRFieldDesc DetectIdentityField()
    {
      TCRFieldDesc Result, fd;
      TCRTableInfo ti;
      TGDSRecordSet RecordSet;
      int i;

      Result = null;
      ti = UpdatingTableInfo;
      if (ti != null)
      {
        RecordSet = GetIRecordSet() as TGDSRecordSet;
        for (i = 0; i <= RecordSet.FieldCount - 1; ++i)
        {
          fd = RecordSet.Fields[i] as TCRFieldDesc;
          if ((fd.SubDataType == 101) && Object.Equals(fd.TableInfo, ti))
          {
            Result = fd;
            break;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Only the first name in KeyFields is used, because Pos starts at 1 and ExtractFieldName is
    /// called once: "ID;CODE" yields ID. The name is normalized, then matched by name and then by
    /// actual name.
    /// </summary>
    protected internal override TField DetectKeyGeneratorField()
    {
      TField Result;
      int Pos;
      String Name;
      TCRFieldDesc fd;

      Result = null;
      if (SysUtils.Trim(FKeyGenerator) != "" && FDataSet.KeyFields != "")
      {
        Pos = 1;
        Name = Db.ExtractFieldName(FDataSet.KeyFields, ref Pos);
        Name = SQLGenerator.SQLInfo().NormalizeName(Name, false, true);
        fd = GetIRecordSet().FindField(Name) as TCRFieldDesc;
        if (fd == null)
          fd = GetIRecordSet().FindFieldByActualName(Name) as TCRFieldDesc;
        if (fd != null)
          Result = FDataSet.GetField(fd);
        // The generator gives the key its value (TCustomIBCDataSetUpdater), so it is not required.
        if (Result != null)
          Result.Required = false;
      }
      return Result;
    }

    /// <summary>
    /// Collects the dataset field of every descriptor with SubDataType 101, from any table, unlike
    /// DetectIdentityField. It returns null, not an empty array, when none has a field.
    /// </summary>
    protected internal override TField[] DetectHiddenFields()
    {
      TField[] Result = null;
      TField fd;
      TCRFieldDesc FieldDesc;
      TGDSRecordSet RecordSet;
      int i;

      RecordSet = GetIRecordSet() as TGDSRecordSet;
      for (i = 0; i <= RecordSet.FieldCount - 1; ++i)
      {
        FieldDesc = RecordSet.Fields[i] as TCRFieldDesc;
        if (FieldDesc.SubDataType == 101)
        {
          fd = FDataSet.GetField(FieldDesc);
          if (fd != null)
          {
            // Grows the array by one each time; resizing a null array gives length 1. The next
            // line writes into the new last slot.
            Array.Resize<TField>(ref Result, 0 + (Result != null ? Result.Length : 0) + 1);
            Result[0 + (Result != null ? Result.Length : 0) - 1] = (TField)fd;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Runs only when an updating table is known (index not -1). It reuses the updater's stCustom
    /// query and selects just the columns of that table that are computed or have a column or
    /// domain default.
    /// </summary>
    protected internal override void FillFieldsDefaultValues()
    {
      TCustomDADataSet Q;
      TIBCFieldDesc fd;
      TField field;
      TCustomDASQLMonitor.MonitorClass SQLMonitor;
      String Value;
      uint HType = 0;

      if (UpdatingTableInfoIdx != -1)
      {
        FUpdater.CheckUpdateQuery(TStatementType.stCustom);
        Q = FUpdater.UpdateQuery as TCustomDADataSet;
        // Single quotes in the table name are doubled inside the literal, so O'NEIL becomes
        // 'O''NEIL'.
        Q.SQL.Text = "SELECT Rel.RDB$FIELD_NAME, Fld.RDB$COMPUTED_BLR, Rel.RDB$DEFAULT_SOURCE, Fld.RDB$DEFAULT_SOURCE FROM RDB$RELATION_FIELDS Rel JOIN RDB$FIELDS Fld ON (Rel.RDB$FIELD_SOURCE = Fld.RDB$FIELD_NAME) WHERE (Rel.RDB$RELATION_NAME = '" + (GetTablesInfo()[UpdatingTableInfoIdx].TableName ?? "").Replace("'", "''") + "' ) AND (  " + "(NOT Fld.RDB$COMPUTED_BLR IS NULL)  OR " + "(NOT Rel.RDB$DEFAULT_SOURCE IS NULL) OR " + "(NOT Fld.RDB$DEFAULT_SOURCE IS NULL))";
        SQLMonitor = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection()) as TCustomDASQLMonitor.MonitorClass;
        // The monitor is called with true before execution and with false after it, sharing HType
        // between the two calls.
        if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
          TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, Q.SQL.Text, Q.Params, "Get Default Values", ref HType, true);
        Q.Execute();
        while (!Q.Eof)
        {
          // The first result column is the column name. It is matched against the record set by
          // name and then by actual name.
          Value = Devart.Dac.Units.CRFunctions._VarToStr(Q.Fields[0].Value);
          fd = (TIBCFieldDesc)GetIRecordSet().FindField(Value);
          if (fd == null)
            fd = (TIBCFieldDesc)GetIRecordSet().FindFieldByActualName(Value);
          field = FDataSet.GetField(fd);
          if (field != null)
          {
            // Computed columns are made read-only and get no default. A column-level default (Rel)
            // takes precedence over a domain default (Fld). The sources are text blobs, read as text
            // (their Value is bytes while the connection's memos are off).
            if (!Q.Fields[1].IsNull)
              field.ReadOnly = true;
            else
              if (!Q.Fields[2].IsNull)
                SetFieldDefaultExpression(field, Q.Fields[2].AsString);
              else
                if (!Q.Fields[3].IsNull)
                  SetFieldDefaultExpression(field, Q.Fields[3].AsString);
          }
          Q.Next();
        }
        if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
          TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, Q.SQL.Text, Q.Params, "Get Default Values", ref HType, false);
      }
    }

    /// <summary>
    /// Stores a default source as Field.DefaultExpression. Value is trimmed, passed to the System
    /// helper with 8 and int.MaxValue, and trimmed again.
    /// </summary>
    private void SetFieldDefaultExpression(TField Field, String Value)
    {
      String OldValue;
      String Expr;
      object DefValue;

      Expr = SysUtils.Trim(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SysUtils.Trim(Value), 8, int.MaxValue));
      // Old behaviour applies to every field type: surrounding quotes are removed, and for numeric
      // fields under a non-dot decimal separator the first '.' position is handed to a helper with
      // that separator. An empty result is stored as the text IBDAC_EMPTY_STRING rather than as
      // empty.
      if (MemDS.DefaultExpressionOldBehavior)
      {
        if (Expr[0] == '\'' && Expr[Expr.Length - 1] == '\'')
          Expr = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Expr, 2, Expr.Length - 2);
        if (Field is TNumericField && SysUtils.DecimalSeparator != "." && Borland.Delphi.Units.System.Pos(".", Expr) > 0)
          Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref Expr, Borland.Delphi.Units.System.Pos(".", Expr) - 1, SysUtils.DecimalSeparator[0]);
        if (Expr == "")
          Expr = "IBDAC_EMPTY_STRING";
      }
      else
        if (Field is TDateField || Field is TTimeField || Field is TDateTimeField || Field is TSQLTimeStampField)
        {
          // A quoted date literal is stored unquoted only if the updater can evaluate it;
          // otherwise the quoted original is restored.
          if (Expr[0] == '\'' && Expr[Expr.Length - 1] == '\'')
          {
            OldValue = Expr;
            Expr = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Expr, 2, Expr.Length - 2);
            if (!FUpdater.GetDefaultExpressionValue(Expr, out DefValue))
              Expr = OldValue;
          }
        }
      Field.DefaultExpression = Expr;
    }

    /// <summary>
    /// True when the base already allows changes. Otherwise it is true unless the dataset is
    /// read-only, unidirectional, or has no insert, update or delete SQL and no modifiable field.
    /// </summary>
    protected internal override bool DetectCanModify()
    {
      bool Result;

      Result = false;
      if (!base.DetectCanModify())
        if (FDataSet.ReadOnly || FDataSet.UniDirectional || (FDataSet.FUpdateSQL[(int)TStatementType.stInsert].Count <= 0 && FDataSet.FUpdateSQL[(int)TStatementType.stUpdate].Count <= 0 && FDataSet.FUpdateSQL[(int)TStatementType.stDelete].Count <= 0 && !FIsAnyFieldCanBeModified))
          Result = false;
        else
          Result = true;
      else
        Result = true;
      return Result;
    }

    /// <summary>
    /// Builds a COUNT(*) statement from FinalSQL and runs it through GetRecCountSQL. It returns 0
    /// when the expected tokens are not found. The parser skips comments but keeps blanks, so its
    /// positions line up with the SQL text.
    /// </summary>
    protected internal override int GetRecCount()
    {
      int Result;
      TIBCParser Parser;
      String SQL;
      int aStart, aPos, aEnd, Lexem;
      String LexemStr;
      bool IsG;
      TGDSConnection Conn;

      Result = 0;
      Conn = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection()) as TGDSConnection;
      SQL = FDataSet.FinalSQL;
      // ORDER BY is cleared for servers that are not FB or have a major version below 2; from
      // version 2 the statement is wrapped as a subquery instead.
      if (!Conn.IsFBServer() || Conn.GetMajorServerVersion() < 2)
        SQL = DBAccess._SetOrderBy(SQL, "", TIBCParser.ParserClassInfo.Default2);
      Parser = new TIBCParser(SQL);
      Parser.OmitBlank = false;
      Parser.OmitComment = true;
      try
      {
        // Seeks token 145 or 138, moving on to 138 if 145 came first. aStart marks where that
        // token ends, and aPos marks the position after token 112.
        Lexem = Parser.ToLexem(new int[] { 145, 138 });
        if (Lexem == 145)
          Lexem = Parser.ToLexem(138, true);
        if (Lexem != 0)
        {
          aStart = (int)Parser.CurrPos;
          Lexem = Parser.ToLexem(112, true);
          if (Lexem != 0)
          {
            aPos = (int)Parser.CurrPos;
            if (Conn.IsFBServer() && Conn.GetMajorServerVersion() >= 2)
            {
              // Scans up to token 7 or the end. Seeing 142 or 131 clears IsG, which picks the
              // second rewrite. aEnd is int.MaxValue when token 7 is never reached.
              IsG = true;
              do
              {
                Lexem = Parser.GetNext(out LexemStr);
                if ((Lexem == 142) || (Lexem == 131))
                  IsG = false;
              }
              while (!((Lexem == 7) || (Lexem == 0)));
              if (Lexem == 7)
                aEnd = (int)Parser.CurrPos;
              else
                aEnd = int.MaxValue;
              // The first form wraps the text up to aStart, " 1 AS C ", and the slice starting
              // four characters before aPos as a derived table q. The second form keeps the
              // original select list inside "FROM (SELECT ...) q". Any text from aEnd onward is
              // appended after q.
              if (IsG)
                SQL = "SELECT COUNT(*) FROM (\r\n" + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, 1, aStart) + " 1 AS C " + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, aPos - 4, aEnd - aPos + 4) + "\r\n" + ") q" + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, aEnd, int.MaxValue);
              else
                SQL = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, 1, aStart) + " COUNT(*) FROM (SELECT " + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, aStart + 1, aEnd - 1 - aStart) + ") q" + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, aEnd, int.MaxValue);
            }
            else
              SQL = Devart.Dac.Units.CRFunctions._Format("%s COUNT(*)%s", new object[] { Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, 1, aStart), Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(SQL, aPos - 4, int.MaxValue) });
            Result = GetRecCountSQL(SQL);
          }
        }
      }
      finally
      {
        Parser.Free();
      }
      return Result;
    }

    /// <summary>
    /// Runs SQL on the updater's stQuery query and returns its first column as an integer.
    /// Parameters are copied by position when the dataset's parameter at that index has no name,
    /// and by the query parameter's name otherwise.
    /// </summary>
    private int GetRecCountSQL(String SQL)
    {
      TCustomDADataSet Q;
      TCustomDASQLMonitor.MonitorClass SQLMonitor;
      uint HType = 0;
      int i;
      int Result;

      FUpdater.CheckUpdateQuery(TStatementType.stQuery);
      Q = FUpdater.UpdateQuery as TCustomDADataSet;
      Q.SQL.Text = SQL;
      for (i = 0; i <= Q.Params.Count - 1; ++i)
      {
        if (FDataSet.Params[i].Name == "")
          Q.Params[i].Assign(FDataSet.Params[i]);
        else
          Q.Params[i].Assign(FDataSet.Params.ParamByName(Q.Params[i].Name));
      }
      SQLMonitor = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection()) as TCustomDASQLMonitor.MonitorClass;
      if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
        TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, Q.Params, "Get RecordCount", ref HType, true);
      Q.Execute();
      Result = Q.Fields[0].AsInteger;
      if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
        TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, Q.Params, "Get RecordCount", ref HType, false);
      return Result;
    }

    /// <summary>
    /// True only while the dataset is inactive. PSKeyFields is left unchanged.
    /// </summary>
    protected internal override bool PreventPSKeyFields(ref String PSKeyFields)
    {
      bool Result,  Value;

      Value = !FDataSet.Active;

      Result = (Value);
      return Result;
    }

    protected internal override bool NeedPreparePSExecuteCommand()
    {
      bool Result;

      Result = true;
      return Result;
    }

    public TCustomIBCDataSetService(TMemDataSet AOwner) : base(AOwner)
    {
      FGeneratorStep = 1;
      FGeneratorMode = _TGeneratorMode._gmPost;
    }

    /// <summary>
    /// Codes 101 to 103 store the key generator name, mode and step and return true. Any other code
    /// is passed to the base, whose answer is returned.
    /// </summary>
    public override bool SetProp(int Prop, [In, Variant]Object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case 101: FKeyGenerator = Convert.ToString(Value); break;
        case 102: FGeneratorMode = (_TGeneratorMode)Value; break;
        case 103: FGeneratorStep = Convert.ToInt32(Value); break;
        default: Result = base.SetProp(Prop, Value); break;
      }
      return Result;
    }

    /// <summary>
    /// Runs between BeginConnection and EndConnection. When the table name has no schema, the
    /// current one is used. If a primary-key constraint is found, its INDEX_NAME replaces IndexName
    /// before the base is called; otherwise the caller's IndexName is passed on.
    /// </summary>
    public override string GetDBKeyList(string TableName, [DefaultParameterValue("")]string IndexName)
    {
      String Result;
      TDAMetaData md;
      TExtTableInfo ti = default(TExtTableInfo);

      FDataSet.BeginConnection();
      try
      {
        FDataSet.SQLInfo.SplitObjectName(TableName, ref ti);
        if (ti.Schema == "")
          ti.Schema = GetCurrentSchema();
        md = new TDAMetaData(null);
        try
        {
          md.Connection = UsedConnection();
          md.FTransaction = FDataSet.UsedTransaction();
          md.MetaDataKind = "constraints";
          // Restrictions are newline-separated key=value lines giving the catalog, schema and
          // table, and limited to primary keys.
          md.Restrictions.Text = "table_catalog=" + ti.Catalog + "\r\ntable_schema=" + ti.Schema + "\r\ntable_name=" + ti.Table + "\r\nconstraint_type=primary key";
          md.Open();
          if (!md.Eof)
            IndexName = Devart.Dac.Units.CRFunctions._VarToStr(md.FieldByName("INDEX_NAME").Value);
          md.Close();
        }
        finally
        {
          md.Free();
        }
        Result = base.GetDBKeyList(TableName, IndexName);
      }
      finally
      {
        FDataSet.EndConnection();
      }
      return Result;
    }
  }
}
