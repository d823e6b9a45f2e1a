/*
 * Implements the OLE DB data-set service. It creates its own updater and SQL generator, reads
 * provider, database and cursor settings through numbered GetProp calls on the OLE DB connection
 * and record set, and works out the identity, timestamp, key and data field descriptors for the
 * updating table. DetectIdentityField fills FTimestampField, which the TimestampField property
 * later exposes. GetRecCount rewrites the data set's final SQL into a count query and hands it to
 * ExecuteRecordCount, which runs it on the updater's shared UpdateQuery; GetFilestreamContext uses
 * that same query object. OpenNext closes and reopens the data set to move to the command's next
 * result.
 */
using System;
using System.Xml;
using Borland.Vcl;

namespace Devart.Sdac {

using Devart.Dac;
using System.ComponentModel;
using Devart.Sdac.Units;

public partial class TCustomMSDataSetService : TDADataSetService {
  
  // ///////////////////////////////////////////////////// SERVICES CREATION //

  protected internal TCustomMSDataSetUpdater FUpdater;

  /// <summary>
  /// Stored by SetProp from properties 101 to 104; of these four fields, only FQueryIdentity is
  /// read back by GetProp.
  /// </summary>
  protected internal bool FQueryIdentity;
  protected internal bool FCheckRowVersion;
  protected internal _TMSLockType FLockType;
  protected internal _TMSLockObject FLockObject;

  /// <summary>
  /// Timestamp column of the updating table, set as a side effect of DetectIdentityField and null
  /// when that table has none.
  /// </summary>
  protected internal TOLEDBFieldDesc FTimestampField;
  
  protected internal override void CreateDataSetUpdater() {
    SetDataSetUpdater(new TCustomMSDataSetUpdater(this));
  }

  /// <summary>
  /// Keeps a typed copy of the updater. FUpdater becomes null if Value is not a
  /// TCustomMSDataSetUpdater, and ExecuteRecordCount and GetFilestreamContext dereference it
  /// without a check.
  /// </summary>
  protected internal override void SetDataSetUpdater(TDataSetUpdater Value) {
    base.SetDataSetUpdater(Value);
    FUpdater = Value as TCustomMSDataSetUpdater;
  }
  
  protected internal override void CreateSQLGenerator() {
    SetSQLGenerator(new TCustomMSSQLGenerator(this));
  }

  // /////////////////////////////////////////////////////////// CONNECTIONS //

  protected internal TOLEDBConnection GetIConnection() {
    // Resolves the connection through the access utilities and asserts that it is an OLE DB
    // connection; the provider and database readers below go through this.
    TOLEDBConnection res = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection()) as TOLEDBConnection;
    if (res == null) {
      Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas", 1533);
    }
    return res;
  }

  protected internal TOLEDBProvider GetOLEDBProvider() {
    TOLEDBProvider Result;
    object Value;
    
    GetIConnection().GetProp(1028 /* OLEDBProvider */, out Value);
    Result = (TOLEDBProvider) Value;
    return Result;
  }


  /// <summary>
  /// Reads the connection's current database name, which SetFieldOrigin passes on to table-name
  /// generation.
  /// </summary>
  protected internal string GetDatabase() {
    string Result;
    object Value;
    GetIConnection().GetProp(38 /* Database */, out Value);
    Result = (string)Value;
    return Result;
  }

  /// <summary>
  /// Hides the base method with a typed version that yields null when the record set is not an OLE
  /// DB one; GetCursorType asserts against that, but the other property readers do not check.
  /// </summary>
  protected internal new TOLEDBRecordSet GetIRecordSet() {
    TOLEDBRecordSet Result = base.GetIRecordSet() as TOLEDBRecordSet;
    return Result;
  }

  protected internal TMSCursorType GetCursorType() {
    if (GetIRecordSet() == null) {
      Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas", 1561);
    }
    TMSCursorType Result;
    object Value;
    GetIRecordSet().GetProp(1009, out Value);
    Result = (TMSCursorType)Value;
    return Result;
  }

  protected internal bool GetCursorUpdate() {
    bool Result;
    object Value;
    GetIRecordSet().GetProp(1012, out Value);
    // Convert.ToBoolean turns a null property value into false.
    Result = Convert.ToBoolean(Value);
    return Result;
  }

  protected internal new bool IsFullRefresh() {
    bool Result = base.IsFullRefresh();
    return Result;
  }

  protected internal new bool IsDMLRefresh() {
    bool Result = base.IsDMLRefresh();
    return Result;
  }

  protected internal bool IsUniqueRecords() {
    bool Result;
    object Value;
    GetIRecordSet().GetProp(1008, out Value);
    Result = Convert.ToBoolean(Value);
    return Result;
  }

  /// <summary>
  /// Grows the array by one for each accepted descriptor. Key mode takes key or auto-increment
  /// descriptors and ignores the read-only flag, so an auto-increment column marked read-only by
  /// DetectIdentityFields is still collected; data mode takes any descriptor that is not read-only.
  /// </summary>
  private static void AppendFieldDesc(ref TCRFieldDesc[] FieldDescs, ref FieldDescFillOptions Options, TOLEDBFieldDesc FieldDesc) {
    if (Options.FillKeyFieldDescs) {
      if (FieldDesc.IsKey || FieldDesc.IsAutoIncrement) {
        int Count = FieldDescs != null ? FieldDescs.Length : 0;
        Array.Resize(ref FieldDescs, Count + 1);
        FieldDescs[Count] = FieldDesc;
      }
    } else if (!FieldDesc.ReadOnly) {
      int Count = FieldDescs != null ? FieldDescs.Length : 0;
      Array.Resize(ref FieldDescs, Count + 1);
      FieldDescs[Count] = FieldDesc;
    }
  }

  /// <summary>
  /// Delphi-style 1-based substring that clamps instead of throwing. An Index below 1 becomes 1, a
  /// start past the end or a non-positive Count gives an empty string, and Count is cut to what
  /// remains; for example, CopyStr("abcdef", 3, 10) trims Count to 4 and returns "cdef".
  /// </summary>
  private static string CopyStr(string S, int Index, int Count) {
    if (S == null)
      return "";
    if (Index < 1)
      Index = 1;
    if (Index > S.Length || Count <= 0)
      return "";
    if (Count > S.Length - Index + 1)
      Count = S.Length - Index + 1;
    return S.Substring(Index - 1, Count);
  }

/// <summary>
/// Walks the data set's fields in order and collects the descriptors of data fields, limited to the
/// updating table unless ForceUseAllFields is set. FieldDescs stays null when either field list is
/// empty or nothing qualifies, so callers get null rather than an empty array.
/// </summary>
protected internal void FillFieldDescs(out TCRFieldDesc[] FieldDescs, bool FillKeyFieldDescs, bool ForceUseAllFields) {
  FieldDescFillOptions Options;  Options.FillKeyFieldDescs = FillKeyFieldDescs;
  FieldDescs = null;
  if (FDataSet.Fields.Count != 0 && GetIRecordSet().Fields.Count != 0) {
    for (int i = 0; i <= FDataSet.Fields.Count - 1; i++) {
      TField Field = FDataSet.Fields[i];
      if (Field.FieldKind == TFieldKind.fkData) {
        TOLEDBFieldDesc FieldDesc = (TOLEDBFieldDesc)FDataSet.GetFieldDesc(Field);
        if (ForceUseAllFields || object.Equals(FieldDesc.TableInfo, UpdatingTableInfo)) {
          AppendFieldDesc(ref FieldDescs, ref Options, FieldDesc);
        }
      }
    }
  }
}

/// <summary>
/// Explicit key fields or a detected identity field take priority; only when neither exists are
/// keys inferred from the descriptors' key and auto-increment flags.
/// </summary>
protected internal virtual void FillKeyFieldDescs(out TCRFieldDesc[] KeyFieldDescs, bool ForceUseAllKeyFields) {
  if (GetKeyFields() != "" || IdentityField != null) {
    GetKeyFieldDescs(out KeyFieldDescs, ForceUseAllKeyFields);
  } else {
    FillFieldDescs(out KeyFieldDescs, true, ForceUseAllKeyFields);
  }
}

protected internal virtual void FillDataFieldDescs(out TCRFieldDesc[] DataFieldDescs, bool ForceUseAllKeyFields) {
  FillFieldDescs(out DataFieldDescs, false, ForceUseAllKeyFields);
}

  /// <summary>
  /// Scans the record set from the last field to the first, so when the updating table has several
  /// auto-increment or timestamp columns, the one with the lowest index is assigned last and wins.
  /// Hidden and non-data descriptors are skipped. Under SetFieldsReadOnly, any auto-increment
  /// column is made read-only, even one from another table, but only columns of UpdatingTableInfo
  /// are returned; both outputs stay null when UpdatingTableInfo is null.
  /// </summary>
  protected internal void DetectIdentityFields(out TOLEDBFieldDesc IdentityField, out TOLEDBFieldDesc TimeStampField) {
    TOLEDBFieldDesc FieldDesc;
    int i;
    TCRRecordSet RecordSet = GetIRecordSet();

    IdentityField = null;
    TimeStampField = null;

    for (i = RecordSet.FieldCount - 1; i >= 0; --i) {
      FieldDesc = RecordSet.Fields[i] as TOLEDBFieldDesc;
      if (FieldDesc.FieldDescKind == TFieldDescKind.fdkData && !FieldDesc.Hidden) {
        if (FieldDesc.IsAutoIncrement) {
          if (FDataSet.Options.SetFieldsReadOnly)
            FieldDesc.ReadOnly = true;
          
          if (UpdatingTableInfo != null && object.Equals(FieldDesc.TableInfo, UpdatingTableInfo))
            IdentityField = FieldDesc;
        }
        
        if (FieldDesc.IsTimestamp && UpdatingTableInfo != null && object.Equals(FieldDesc.TableInfo, UpdatingTableInfo))
          TimeStampField = FieldDesc;
      }
    }
  }

  /// <summary>
  /// Returns the identity descriptor to the base class and, as a side effect, refreshes
  /// FTimestampField from the same scan.
  /// </summary>
  protected internal override TCRFieldDesc DetectIdentityField() { 
    TCRFieldDesc Result; 
    TOLEDBFieldDesc t0; DetectIdentityFields(out t0, out FTimestampField);Result = t0;
    return(Result); 
  }


/// <summary>
/// Modification is refused only when the base check fails and, in addition, the data set is
/// read-only or unidirectional, or it has no modifiable field and no custom insert, update or
/// delete SQL. A true base result always wins.
/// </summary>
protected internal override bool DetectCanModify() {
  bool Result;
  if (!base.DetectCanModify() && (FDataSet.ReadOnly || FDataSet.UniDirectional 
    || (!FIsAnyFieldCanBeModified && FDataSet.SQLInsert.Count <= 0 && FDataSet.SQLUpdate.Count <= 0 && FDataSet.SQLDelete.Count <= 0) )) {
    Result = false;
  }
  else {
    Result = true;
  }
  return Result;
}

/// <summary>
/// Always true in this class.
/// </summary>
protected internal virtual bool CanUseAllKeyFields() {
  bool Result;
  Result = true;
  return Result;
}

/// <summary>
/// Runs only with the DefaultValues option and a known updating table. It asks the connection's
/// metadata for the columns of that table, restricted by the catalog, schema and name split from
/// the table name, and copies each non-null DEFAULT_VALUE into the matching field's
/// DefaultExpression.
/// </summary>
protected internal override void FillFieldsDefaultValues() {
  if (FDataSet.Options.DefaultValues && UpdatingTableInfoIdx != -1) {
    TDAMetaData MetaData = new TDAMetaData(null);

    try {
      MetaData.Connection = UsedConnection();
      MetaData.MetaDataKind = "columns";

      string CatalogName;
      string SchemaName;
      string ObjectName;

      OLEDBAccessUni.OLEDBSQLInfo.SplitObjectName(GetTablesInfo()[FUpdatingTableInfoIdx].TableName, out CatalogName, out SchemaName, out ObjectName);
      MetaData.Restrictions.set_Values("TABLE_CATALOG", CatalogName);
      MetaData.Restrictions.set_Values("TABLE_SCHEMA", SchemaName);
      MetaData.Restrictions.set_Values("TABLE_NAME", ObjectName);
      
      MetaData.Open();
      while(!MetaData.Eof) {

        if (!MetaData.FieldByName("DEFAULT_VALUE").IsNull) {
          string S;
          string FieldName = MetaData.FieldByName("COLUMN_NAME").AsString;
          // Matches the column first by field name, then by actual name; columns with no matching
          // descriptor are skipped.
          TFieldDesc FieldDesc = GetIRecordSet().FindField(FieldName);
          if (FieldDesc == null)
            FieldDesc = GetIRecordSet().FindFieldByActualName(FieldName);

          if (FieldDesc != null) {
            TField Field = FDataSet.GetField(FieldDesc);
            S = MetaData.FieldByName("DEFAULT_VALUE").AsString;

            // Under the old behaviour, boolean defaults become True or False text, with "0" and
            // "((0))" meaning false and any other default meaning true. Float and BCD defaults get
            // the dot swapped for the locale decimal separator, so "1.5" becomes "1,5" where that
            // separator is a comma.
            if (Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior) 
              switch (Field.DataType) {
                case TFieldType.ftBoolean: 
                  Field.DefaultExpression = Borland.Vcl.Units.SysUtils.BoolToStr(S == "0" || S == "((0))" ? false : true, true); 
                  break;
                case TFieldType.ftFloat:
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                  Field.DefaultExpression = Borland.Vcl.Units.SysUtils.StringReplace(S, ".", Borland.Vcl.Units.SysUtils.DecimalSeparator, Borland.Vcl.TReplaceFlags.rfReplaceAll);
                  break;
                default: Field.DefaultExpression = S; break;
              }
            else
              Field.DefaultExpression = S;
          }
        }
        MetaData.Next();
      }
    }
    finally {
      // Freed in finally, so an error while opening or reading the metadata still releases the
      // component.
      MetaData.Free();
    }
  }
}

/// <summary>
/// Builds and runs a count query only when fetching is not fetch-all or record-set property 1037
/// reads true, QueryRecCount is on, and the first parameter is not a result parameter; otherwise
/// the base count is returned.
/// </summary>
protected internal override int  GetRecCount() { 
  int Result; 
  object FetchAllCompleted;
  GetIRecordSet().GetProp(1037, out FetchAllCompleted);
  if ((!IsFetchAll() || Convert.ToBoolean(FetchAllCompleted)) && FDataSet.Options.QueryRecCount
    && !(FDataSet.Params.Count > 0 && FDataSet.Params[0].ParamType == TParamType.ptResult)) {
      // Starts from the final SQL and passes an empty order-by to _SetOrderBy before the statement
      // is rewritten.
      string SQL = FDataSet.FinalSQL;
      SQL = Devart.Dac.Units.DBAccess._SetOrderBy(SQL, "", TMSParser.MsParserClassInfo.Instance);

      RecordCountContext Context;
      Context.ParamUsed = false;

      // Comments are skipped but blanks are not omitted while lexemes are searched; the CurrPos
      // values taken below are used as CopyStr positions in SQL.
      TMSParser Parser = new TMSParser(SQL);
      Parser.OmitBlank = false;
      Parser.OmitComment = true;
      try {
        bool DistinctAggregate = false;
        // The first lexeme found among 145 and 138 decides the path: finding 145 sets
        // CountIsReplaced, and the scan moves on to the next 138.
        int Lex = Parser.ToLexem(new int[]{145, 138});

        bool CountIsReplaced = Lex == 145;
        if (Lex == 145)
          Lex = Parser.ToLexem(138, true);

        int SelectPos;
        int FromEnd;
        int LastPos;

        // When neither lexeme occurs, SQL is left as it is and executed unchanged.
        if (Lex != 0) {
          // SelectPos tracks the parser position after the last 138 seen before 112, and lexemes
          // 100, 107 and 1014 in this stretch set DistinctAggregate.
          SelectPos = (int)Parser.CurrPos;
          do {
            Lex = Parser.ToLexem(new int[]{100, 107, 1014, 112, 138});
            switch (Lex) {
              case 100:
              case 107:
              case 1014: 
                DistinctAggregate = true;
                break;
              case 138:
                SelectPos = (int)Parser.CurrPos;
                break;
            }
          } while (Lex != 0 && Lex != 112);
          // FromEnd is the position after 112, or 0 when the scan reached the end without it.
          if (Lex == 112)
            FromEnd = (int)Parser.CurrPos;
          else
            FromEnd = 0;

          // Past that point, lexeme 142 also sets DistinctAggregate, and LastPos is the position
          // after lexeme 7, or Int32.MaxValue so that CopyStr takes the rest of the string.
          do {
            Lex = Parser.ToLexem(new int[]{142, 7});
            if (Lex == 142)
              DistinctAggregate = true;
          } while (Lex != 7 && Lex != 0);
          if (Lex == 7)
            LastPos = (int)Parser.CurrPos;
          else
            LastPos = Int32.MaxValue;
            
          // Without FromEnd, or with DistinctAggregate, the text from SelectPos + 1 up to LastPos
          // is wrapped as COUNT(*) AS FCOUNT FROM (SELECT ...) q. The suffix " f" is added only
          // when DistinctAggregate is false, which in this branch means FromEnd was 0.
          if (FromEnd > 0  && !DistinctAggregate) {
            // For the compact provider or when CountIsReplaced is set, SQL is kept up to
            // SelectPos, " COUNT(*) AS FCOUNT " is inserted, and the tail resumes four characters
            // before FromEnd. Any other provider gets a statement that assigns the count to a
            // parameter, and ParamUsed is set.
            if (GetOLEDBProvider() == TOLEDBProvider.prCompact | CountIsReplaced)
              SQL = CopyStr(SQL, 1, SelectPos) + " COUNT(*) AS FCOUNT " + CopyStr(SQL, FromEnd - 4, Int32.MaxValue);
            else {
              Context.ParamUsed = true;
              string s;
              // The marker follows ParamCheck: a named :PCOUNT when parameters are parsed, a
              // positional ? when they are not; ExecuteRecordCount reads the value back from
              // parameter slot 0.
              if (FDataSet.ParamCheck)
                s = ":PCOUNT";
              else
                s = "?";
              // Keeps SQL up to six characters before SelectPos and turns the rest into SET marker
              // = (SELECT COUNT(*) ...), with the tail again starting four characters before
              // FromEnd.
              SQL = CopyStr(SQL, 1, SelectPos - 6) + "SET " + s
                + " = (SELECT COUNT(*)" + CopyStr(SQL, FromEnd - 4, Int32.MaxValue) + ")";
            }
          } else
            if (DistinctAggregate)
              SQL = CopyStr(SQL, 1, SelectPos) + " COUNT(*) AS FCOUNT FROM (SELECT " + CopyStr(SQL, SelectPos + 1, LastPos - 1 - SelectPos) + ") q";
            else
              SQL = CopyStr(SQL, 1, SelectPos) + " COUNT(*) AS FCOUNT FROM (SELECT " + CopyStr(SQL, SelectPos + 1, LastPos - 1 - SelectPos) + " f) q";
        }
      } finally {
        Parser.Free();
      }
      // An empty statement is never executed and counts as 0 records.
      if (SQL != "") {
        Result = ExecuteRecordCount(ref Context, this, SQL);
      } else
        Result = 0;
    }
    else
  Result = base.GetRecCount();
  return Result;
}

/// <summary>
/// Sets minimum and maximum values, and for some codes the precision, on the field named by
/// FieldDef according to the descriptor's numeric DataType code; unknown codes and names missing
/// from the data set are left untouched. For codes 3 and 12, the provider major version decides the
/// cast: TSmallintField or TCurrencyField for the compact edition, TIntegerField or TFloatField
/// otherwise.
/// </summary>
public override void SetNumberRange(TFieldDef FieldDef) {
TField Field;
TOLEDBFieldDesc OLEDBFieldDesc;

int pr = this.GetIConnection().ProviderPrimaryVer;

Field = FDataSet.FindField(FieldDef.Name);
if(Field != null) {
  OLEDBFieldDesc = (TOLEDBFieldDesc)FDataSet.GetFieldDesc(Field);

  switch (OLEDBFieldDesc.DataType)
  {
    case 2:
      ((TIntegerField)Field).MinValue = -128;
      ((TIntegerField)Field).MaxValue = 127;
      break;
    case 3:
      if (OLEDBAccessUni.IsCompactEdition(pr))
      {
        ((TSmallintField)Field).MinValue = -32768;
        ((TSmallintField)Field).MaxValue = 32767;
      }
      else
      {
        ((TIntegerField)Field).MinValue = -32768;
        ((TIntegerField)Field).MaxValue = 32767;
      }
      break;
    case 4:
      ((TIntegerField)Field).MinValue = -2147483647;
      ((TIntegerField)Field).MaxValue = int.MaxValue;
      break;
    // Scale 255 picks a fixed floating range by Length. Otherwise Length becomes the precision and
    // the bound is 10^(Length - Scale) - 10^-Scale; for example, Length 5 and Scale 2 give 1000 -
    // 0.01 = 999.99, a range of -999.99 to 999.99. A zero Length leaves the field alone.
    case 5:
      if(OLEDBFieldDesc.Scale == 255)
      {
        if (OLEDBFieldDesc.Length == 7)
        {
          ((TFloatField)Field).MinValue = -3.4E+38;
          ((TFloatField)Field).MaxValue = 3.4E+38;
        }
        else
        {
          ((TFloatField)Field).MinValue = -1.79E+308;
          ((TFloatField)Field).MaxValue = 1.79E+308;
        }
      }
      else if(OLEDBFieldDesc.Length > 0)
      {
        ((TFloatField)Field).Precision = OLEDBFieldDesc.Length;
        ((TFloatField)Field).MaxValue = (Borland.Vcl.Units.Math.IntPower(10, OLEDBFieldDesc.Length - OLEDBFieldDesc.Scale) - Borland.Vcl.Units.Math.IntPower(10, -OLEDBFieldDesc.Scale));
        ((TFloatField)Field).MinValue = -((TFloatField)Field).MaxValue;
      }
      break;
    case 9:
      // Subtype 104 asserts that the field is a TWordField and narrows it to 0..255; other
      // subtypes get 0..65535.
      if (OLEDBFieldDesc.SubDataType == 104)
      {
        if (!(Field is TWordField))
          Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas", 1357);
        ((TWordField)Field).MinValue = 0;
        ((TWordField)Field).MaxValue = 255;
      }
      else
      {
        ((TWordField)Field).MinValue = 0;
        ((TWordField)Field).MaxValue = 65535;
      }
      break;
    case 11:
      ((TLargeintField)Field).MinValue = -9223372036854775807;
      ((TLargeintField)Field).MaxValue = 9223372036854775807;
      break;
    case 12:
      if(OLEDBAccessUni.IsCompactEdition(pr))
      {
        ((TCurrencyField)Field).MinValue = -922337203685477.6;
        ((TCurrencyField)Field).MaxValue = 922337203685477.6;
      }
      else
      {
        // Only lengths 10 and 19 get a range; other lengths keep the field's existing bounds.
        if(OLEDBFieldDesc.Length == 10)
        {
          ((TFloatField)Field).MinValue = -214748.3648;
          ((TFloatField)Field).MaxValue =  214748.3647;
        }
        else if(OLEDBFieldDesc.Length == 19)
        {
          ((TFloatField)Field).MinValue = -922337203685477.6;
          ((TFloatField)Field).MaxValue =  922337203685477.6;
        }
      }
      break;
    // Precision is always copied, but a range is set only for lengths 1 to 15. Length 7 and Scale
    // 2 give a maximum of 100000 - 0.01 = 99999.99, converted to Currency.
    case 27:
      ((TBCDField)Field).Precision = OLEDBFieldDesc.Length;
      if (OLEDBFieldDesc.Length > 0 && OLEDBFieldDesc.Length <= 15)
      {
        ((TBCDField)Field).MaxValue = (Borland.Delphi.Currency)(Borland.Vcl.Units.Math.IntPower(10, OLEDBFieldDesc.Length - OLEDBFieldDesc.Scale) - Borland.Vcl.Units.Math.IntPower(10, -OLEDBFieldDesc.Scale));
        ((TBCDField)Field).MinValue = -((TBCDField)Field).MaxValue;
      }
      break;
    // Uses the same bound formula as code 27, but TFMTBCDField takes its limits as strings, so the
    // double is formatted with FloatToStr, which uses the current decimal separator.
    case 28:
      ((TFMTBCDField)Field).Precision = OLEDBFieldDesc.Length;

      if (OLEDBFieldDesc.Length > 0 && OLEDBFieldDesc.Length <= 15)
      {
              double mx = (Borland.Vcl.Units.Math.IntPower(10, OLEDBFieldDesc.Length - OLEDBFieldDesc.Scale) - Borland.Vcl.Units.Math.IntPower(10, -OLEDBFieldDesc.Scale));
              ((TFMTBCDField)Field).MaxValue = Borland.Vcl.Units.SysUtils.FloatToStr(mx);
              ((TFMTBCDField)Field).MinValue = Borland.Vcl.Units.SysUtils.FloatToStr(-mx);
      }
      break;
    case 34:
      ((TIntegerField)Field).MinValue = 0;
      ((TIntegerField)Field).MaxValue = 255;
      break;
  }
}

}

/// <summary>
/// Acts only for a detail set whose master data set is missing or closed, with master and detail
/// fields given, no local master-detail, and no prior prepare. ExtractFieldName advances OutPos
/// through MasterFields and returns an empty name at the end. A matching parameter still typed
/// ftUnknown gets ftString; typed parameters and names without a parameter are left alone.
/// </summary>
protected internal virtual void InitMasterParams(TDAParams Params) {
  if (FDataSet.DataSource != null && FDataSet.MasterFields != "" 
    && FDataSet.DetailFields != "" && (FDataSet.DataSource.DataSet == null || !FDataSet.DataSource.DataSet.Active) 
    && !FDataSet.Options.LocalMasterDetail && !FDataSet.Prepared) {
    string FieldName;
    TDAParam Param;
    int OutPos = 1;
    while (true) {
      FieldName = Borland.Vcl.Units.Db.ExtractFieldName(FDataSet.MasterFields, ref OutPos);
      if (FieldName == "")
        break;

      Param= Params.FindParam(FieldName);
      if (Param != null) {
        if (Param.DataType == TFieldType.ftUnknown)
          Param.DataType = TFieldType.ftString;
      }
    }
  }
}

/// <summary>
/// Auto-increment columns are written with rs:maybenull="false" unless the field is both required
/// and editable; other fields get nothing from this method.
/// </summary>
protected internal virtual void WriteFieldXMLDataType(TField Field, TFieldDesc FieldDesc, string FieldAlias, XmlTextWriter XMLWriter) {
  
  if (FieldDesc is TOLEDBFieldDesc && (FieldDesc as TOLEDBFieldDesc).IsAutoIncrement) {
    if (!Field.Required || Field.ReadOnly)
      XMLWriter.WriteAttributeString("rs:maybenull", "false");
  }
}

/// <summary>
/// Adds the base catalog and schema attributes only when they are non-empty, and flags timestamp
/// columns with rs:rowver="true".
/// </summary>
protected internal virtual void WriteFieldXMLAttributeType(TField Field, TFieldDesc FieldDesc, string FieldAlias, XmlTextWriter XMLWriter) {
  if (FieldDesc is TOLEDBFieldDesc) {
    if ((FieldDesc as TOLEDBFieldDesc).BaseCatalogName != "")
      XMLWriter.WriteAttributeString("rs:basecatalog", (FieldDesc as TOLEDBFieldDesc).BaseCatalogName);

    if ((FieldDesc as TOLEDBFieldDesc).BaseSchemaName != "")
      XMLWriter.WriteAttributeString("rs:baseschema", (FieldDesc as TOLEDBFieldDesc).BaseSchemaName);

    if ((FieldDesc as TOLEDBFieldDesc).IsTimestamp)
      XMLWriter.WriteAttributeString("rs:rowver", "true");
  }
}

/// <summary>
/// Runs the count SQL on the updater's shared UpdateQuery, temporarily giving it the data set's
/// ParamCheck, which is restored in finally. Parameter slot 0 is reserved for the count, and the
/// data set's parameters are copied into slots 1 and up.
/// </summary>
private static int ExecuteRecordCount(ref RecordCountContext Context, TCustomMSDataSetService Self, string SQL) {
  int Result;
  Self.FUpdater.CheckUpdateQuery(TStatementType.stCustom);
  TCustomDADataSet UpdateQuery = (TCustomDADataSet)Self.FUpdater.UpdateQuery;
  bool OldParamCheck = UpdateQuery.ParamCheck;
  try {
    const int ParamRecordCount = 0;
    UpdateQuery.ParamCheck = Self.FDataSet.ParamCheck;

    UpdateQuery.SQL.Text = SQL;
    // Without ParamCheck no parameters are parsed from SQL, so Count + 1 empty ones are created by
    // hand: one for the count and one per data-set parameter. With ParamCheck on, the copy below
    // needs the parsed list to hold at least Count + 1 entries.
    if (!Self.FDataSet.ParamCheck) {
      for (int i = 0; i <= Self.FDataSet.Params.Count; i++)
        UpdateQuery.Params.Add();
    }

    // Slot 0 becomes a large-integer output parameter, so a SET-based statement can return the
    // count through it.
    if (UpdateQuery.Params.Count > 0) {
      UpdateQuery.Params[ParamRecordCount].DataType = TFieldType.ftLargeint;
      UpdateQuery.Params[ParamRecordCount].ParamType = TParamType.ptOutput;
    }

    UpdateQuery.Macros.Assign(Self.FDataSet.Macros);

    for (int i = 0; i <= Self.FDataSet.Params.Count - 1; i++)
      UpdateQuery.Params[i + 1].Assign(Self.FDataSet.Params[i]);
    
    TCustomDASQLMonitor.MonitorClass SQLMonitor = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.UsedConnection()) as TCustomDASQLMonitor.MonitorClass;
    uint StatementNum = 0;
    // The monitor is told before and after execution, with StatementNum shared between the two
    // calls.
    if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || Self.FDataSet.Debug)
      TCustomDASQLMonitor.SQLExecute(SQLMonitor, Self.FDataSet, SQL, UpdateQuery.Params, "Get RecordCount", ref StatementNum, true);

    // ParamUsed means the statement assigns the count to the output parameter, so it is executed
    // rather than opened; otherwise the count is the first column of the first row.
    // Convert.ToInt32 throws OverflowException for counts above Int32.MaxValue.
    if (Context.ParamUsed) {
      UpdateQuery.Execute();
      Result = Convert.ToInt32(UpdateQuery.Params[ParamRecordCount].Value);
    }
    else {
      UpdateQuery.Open();
      Result = Convert.ToInt32(UpdateQuery.Fields[0].Value);
    }

    if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || Self.FDataSet.Debug)
      TCustomDASQLMonitor.SQLExecute(SQLMonitor, Self.FDataSet, SQL, UpdateQuery.Params, "Get RecordCount", ref StatementNum, false);
  }
  finally {
    UpdateQuery.ParamCheck = OldParamCheck;
  }
  return Result;
}

/// <summary>
/// Only data fields get an Origin of the form table.column. The table part is generated from the
/// descriptor's base catalog, schema and table plus the current database, and the column part is
/// the normalized actual name.
/// </summary>
protected internal virtual void SetFieldOrigin(TField Field, TCRFieldDesc FieldDesc) {
  if (Field.FieldKind == TFieldKind.fkData) {
    TOLEDBFieldDesc OLEDBFieldDesc = FieldDesc as TOLEDBFieldDesc;
    String AliasedName = OLEDBAccessUni.GenerateTableName(OLEDBFieldDesc.BaseCatalogName, OLEDBFieldDesc.BaseSchemaName, OLEDBFieldDesc.BaseTableName, GetDatabase());
    Field.Origin = AliasedName + '.' + OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(OLEDBFieldDesc.ActualName, false, false);
  }
}


// //////////////////////////////////////////////////////////////////// USER //

/*  Public  */ 

public TCustomMSDataSetService(TMemDataSet AOwner) : base(AOwner) {
}



/// <summary>
/// Properties 101 to 104 are stored in this service's fields and report success; every other
/// property goes to the base class, whose result is returned.
/// </summary>
public override bool SetProp(int Prop, object Value) {
  bool Result = true; 
  switch (Prop) {
    case 101 /*QueryIdentity*/:
      FQueryIdentity = Convert.ToBoolean(Value); 
      break;
    case 102 /*CheckRowVersion*/:
      FCheckRowVersion = Convert.ToBoolean(Value); 
      break;
    case 103 /*LockType*/:
      FLockType = (_TMSLockType)Value; 
      break;
    case 104 /*LockObject*/:
      FLockObject = (_TMSLockObject)Value; 
      break;
    default:
      Result = base.SetProp(Prop, Value);
      break;
  }
  return Result;
}

/// <summary>
/// Answers only property 101; for any other id it returns false and leaves Value as passed in.
/// </summary>
public virtual bool GetProp(int Prop, ref object Value) {
  bool Result = true; 
  switch (Prop) {
    case 101 /*QueryIdentity*/:
      Value = FQueryIdentity;
      break;
    default:
      Result = false;
      break;
  }
  return Result;
}


/// <summary>
/// A prepared statement raises a database error, and an inactive data set is simply opened with
/// true returned.
/// </summary>
public virtual bool  OpenNext() { 
  bool Result; 
  if (FDataSet.Prepared)
    Borland.Vcl.Units.Db.DatabaseError("Cannot OpenNext if statement is Prepared", null);
  if (!FDataSet.Active) {
    FDataSet.Open();
    Result = true;
  } else {
    // BeginConnection is called only when already connected, with the matching EndConnection in
    // finally, so the connection stays up while the data set is closed between results.
    bool Connected = UsedConnection().Connected;
    if (Connected)
      BeginConnection();
    try {
      if (GetIRecordSet() == null)
        Borland.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\MSServices.pas", 1455);
      // Record-set property 1013 is on only while Close and UnPrepare run, and it is reset in
      // finally even if they fail.
      GetIRecordSet().SetProp(1013, true);
      try {
        FDataSet.Close();
        FDataSet.UnPrepare();
      } finally {
        GetIRecordSet().SetProp(1013, false);
      }
      // The result is true when the OLE DB command still holds a next result. FieldDefs.Updated is
      // cleared before reopening, so the field definitions are read again for that result.
      Result = !(GetIRecordSet().GetCommand() as TOLEDBCommand).IUnknownNextIsNull();
      if (Result) {
        FDataSet.FieldDefs.Updated = false;
        FDataSet.Open();
      }
    } finally {
      if (Connected)
        EndConnection();
    }
  }
  return Result;
}


/// <summary>
/// After the base cursor setup, float data fields still at precision 15 whose descriptor code is 5
/// or 12 take their precision from the descriptor Length.
/// </summary>
public override void InitCursor() {
int i = 0; TField Field; TFieldDesc FieldDesc;
  base.InitCursor();

  for (i = 0; i <= FDataSet.Fields.Count - 1; i++) {
    Field = FDataSet.Fields[i];
    FieldDesc = FDataSet.GetFieldDesc(Field);
    if ((Field is TFloatField) && ((Field as TFloatField).Precision == 15 && Field.FieldKind == TFieldKind.fkData)) {
      switch (FieldDesc.DataType) {
        case 5:
        case 12:
          (Field as TFloatField).Precision = FieldDesc.Length;
          break;
      }
    }
  }
}

protected internal virtual void CloseCursor() {
}


/// <summary>
/// Fetches a path name and a transaction context for the FILESTREAM column FieldName. The generator
/// builds the query from the key and data fields and fills UpdateQuery.Params, which WriteUQParams
/// then processes with the generator's ParamsInfo; execution happens between BeginConnection and
/// EndConnection.
/// </summary>
public void GetFilestreamContext(string FieldName, ref string PathName, ref Object FSTrContext)
{
	FUpdater.CheckUpdateQuery(TStatementType.stCustom);

	TCustomDADataSet UpdateQuery = (TCustomDADataSet)FUpdater.UpdateQuery;
	TKeyAndDataFields KeyAndDataFields;

	GetKeyAndDataFields(out KeyAndDataFields, false);
	String SQL = ((TCustomMSSQLGenerator)FSQLGenerator).GenerateSelectFilestreamContextSQL(FieldName, KeyAndDataFields, 
		UpdateQuery.Params);

	TDBAccessUtils.SetSQLText(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UpdateQuery, SQL, true, true);
	FUpdater.WriteUQParams(FSQLGenerator.ParamsInfo, TStatementTypes.stCustom);
	
	BeginConnection();
	try 
	{
		TCustomDASQLMonitor.MonitorClass SQLMonitor = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection()) as TCustomDASQLMonitor.MonitorClass;
		uint StatementNum = 0;
		// Monitoring is skipped while the data set's lock-debug flag is set.
		if (!TDBAccessUtils.GetLockDebug(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FDataSet)) {
			if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
				TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, "Get filestream context", 
					ref StatementNum, true);
		}
			
		UpdateQuery.Open();
		
		if (!TDBAccessUtils.GetLockDebug(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FDataSet)) {
			if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
				TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, "Get filestream context", ref StatementNum, false);
		}

		try 
		{
			// Column 0 must hold the path and column 1 the context; a null in either raises an
			// Exception, and the query is closed in finally either way.
			if (UpdateQuery.Fields[0].IsNull)
				throw new Exception(string.Format("Blob field {0} is empty", FieldName));
			if (UpdateQuery.Fields[1].IsNull)
				throw new Exception("Cannot get FILESTREAM transaction context");
			
			PathName = Borland.Vcl.Units.Variants.VarToWideStr(UpdateQuery.Fields[0].Value);
			FSTrContext = UpdateQuery.Fields[1].Value;
		}
		finally 
		{
			UpdateQuery.Close();
		}

	}
	finally {
		EndConnection();
	}
}

/// <summary>
/// Value cached by DetectIdentityField; null before detection or when the updating table has no
/// timestamp column.
/// </summary>
[Browsable(false)]
public  TOLEDBFieldDesc  TimestampField { 
  get   { 
    TOLEDBFieldDesc Result; 
    Result = FTimestampField;
    return Result; 
  } 
}


}

}

/// <summary>
/// Carries the mode flag from FillFieldDescs to AppendFieldDesc: true collects key or
/// auto-increment descriptors, false collects writable ones.
/// </summary>
struct FieldDescFillOptions {
  public bool FillKeyFieldDescs ;
}

/// <summary>
/// Tells ExecuteRecordCount whether GetRecCount built a statement that returns the count through
/// output parameter slot 0 rather than a result column.
/// </summary>
struct RecordCountContext
{ public bool ParamUsed ;}
