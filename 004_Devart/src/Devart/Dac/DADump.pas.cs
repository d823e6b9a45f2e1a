/*
 * Turns tables into SQL text by reading each table, or one given query, through a single query
 * object and appending a DELETE and one INSERT per record to the owner's SQL lines. The
 * processor's class reference builds a processor for a given dump, whose options decide quoting,
 * column lists and the DELETE line. Table names come from the owner's TableNames text, or from the
 * connection when both that text and the query are empty. CheckQuery creates the query on first
 * need, and it is reused for every table.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Dac {

  [Borland.Delphi.TUnitName("Devart.Dac.DADump")]
  public partial class TDADumpProcessor : System.IDisposable {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class DADumpProcessorClass : Borland.Delphi.DelphiClassRef {
      public DADumpProcessorClass() {
        FInstanceTypeHandle = typeof(TDADumpProcessor).TypeHandle;
      }

      static DADumpProcessorClass() {
        _instance = new TDADumpProcessor.DADumpProcessorClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDADumpProcessor).TypeHandle);
      }

      /// <summary>
      /// Each processor is built for one dump, whose connection, table names, options and SQL lines
      /// it then uses.
      /// </summary>
      public virtual object CreateInstance(TDADump Owner) {
        object Result = new TDADumpProcessor(Owner);
        return Result;
      }
    }
  }
}

namespace Devart.Dac {

  /// <summary>
  /// Options of a dump: header comments, DROP/TRUNCATE before the statements, quoted names,
  /// column lists in the inserts.
  /// </summary>
  [Borland.Delphi.TUnitName("Devart.Dac.DADump")]
  public partial class TDADumpOptions : System.MarshalByRefObject {
    public bool GenerateHeader = true;
    /// <summary>
    /// Makes BackupObjects write a DELETE FROM line before a table's inserts.
    /// </summary>
    public bool AddDrop = true;
    /// <summary>
    /// Passed to NormalizeName for every table and column name written.
    /// </summary>
    public bool QuoteNames;
    /// <summary>
    /// Makes each INSERT name its columns, in the order of the query's fields.
    /// </summary>
    public bool CompleteInsert;
  }

  public partial class TDADump {
    /// <summary>
    /// Created with the dump and never replaced here, so changes made through Options reach
    /// BackupObjects directly.
    /// </summary>
    protected internal TDADumpOptions FOptions = new TDADumpOptions();

    public TDADumpOptions Options { get { return FOptions; } }
  }

  /// <summary>
  /// Writes a dump: the settings, then per table an INSERT of each record, in the dump's SQL.
  /// Descendants give the provider's settings, query and value forms.
  /// </summary>
  public partial class TDADumpProcessor {
    /// <summary>
    /// Created on first need by CheckQuery and reused for every table; BackupObjects closes it at
    /// the end but keeps the object.
    /// </summary>
    protected internal TCustomDADataSet FQuery;
    /// <summary>
    /// One list reused across calls: GetTables clears and refills it, so a list returned earlier
    /// changes with the next call.
    /// </summary>
    protected internal TStringList FTables;

    protected internal TCustomDAConnection GetConnection() {
      return FOwner.Connection;
    }

    protected internal virtual TCustomDADataSet CreateDataQuery() {
      return CreateQuery();
    }

    protected internal void CheckQuery() {
      if (FQuery == null)
        FQuery = CreateDataQuery();
    }

    protected internal TSQLInfo SQLInfo() {
      CheckQuery();
      return FQuery.SQLInfo;
    }

    /// <summary>
    /// Quoting starts from the unquoted form, whether or not Name arrived quoted.
    /// </summary>
    protected internal string QuoteName(string Name) {
      return SQLInfo().Quote(SQLInfo().UnQuote(Name));
    }

    /// <summary>
    /// The tables the dump names (TableNames, split at ';' or ',').
    /// </summary>
    protected internal TStrings GetTables() {
      // E.g. TableNames "a; b,,c" splits into "a", " b", "" and "c"; trimming gives a, b and c,
      // and the empty piece is dropped. Duplicates are kept.
      if (FTables == null)
        FTables = new TStringList();
      FTables.Clear();
      foreach (string Name in FOwner.TableNames.Split(';', ','))
        if (Name.Trim() != "")
          FTables.Add(Name.Trim());
      return FTables;
    }

    protected internal void Add(string Line) {
      FOwner.SQL.Add(Line);
    }

    protected internal void AddLineToSQL(string Line) {
      Add(Line);
    }

    protected internal void AddLineToSQL(string Format, object[] Args) {
      Add(Borland.Vcl.Units.SysUtils.Format(Format, Args));
    }

    /// <summary>
    /// Progress of the dump; the dump component reports none.
    /// </summary>
    protected internal virtual void DoBackupProgress(string ObjectName, int ObjectNum, int ObjectCount, int Percent) {
    }

    protected internal virtual void AddSettings() {
    }

    protected internal virtual void RestoreSettings() {
    }

    /// <summary>
    /// A field's value as an SQL literal.
    /// </summary>
    protected internal virtual string GetFieldValueForDump(TField Field) {
      // A null field becomes NULL whatever its type.
      if (Field.IsNull)
        return "NULL";
      switch (Field.DataType) {
        case TFieldType.ftSmallint: case TFieldType.ftInteger: case TFieldType.ftWord: case TFieldType.ftAutoInc:
        case TFieldType.ftLargeint: case TFieldType.ftFloat: case TFieldType.ftCurrency: case TFieldType.ftBCD:
          // The invariant culture keeps '.' as the decimal separator, so 2.5 is written as 2.5
          // even where the current culture uses a comma.
          return System.Convert.ToString(Field.Value, System.Globalization.CultureInfo.InvariantCulture);
        case TFieldType.ftBoolean:
          return Field.AsBoolean ? "1" : "0";
      }
      // Every other type, dates included, is written as its AsString text quoted with single
      // quotes by _QuotedStr.
      return Units.CRFunctions._QuotedStr(Field.AsString, '\'');
    }

    /// <summary>
    /// INSERT statements of the records of each table (or of what Query reads, into the
    /// table it names).
    /// </summary>
    protected internal virtual void BackupObjects(string Query) {
      CheckQuery();
      TStrings Tables = GetTables();
      // With no query and no table names, every table the connection reports is dumped.
      if (Query == "" && Tables.Count == 0) {
        TStringList Names = new TStringList();
        GetConnection().GetTableNames(Names, false, true);
        Tables = Names;
      }
      // A query gives one pass; otherwise there is one pass per table, e.g. two for TableNames
      // "a,b".
      int Count = Query != "" ? 1 : Tables.Count;
      for (int i = 0; i < Count; i++) {
        // With a query the table name starts empty and is taken below from the first table the
        // opened query reports.
        string TableName = Query != "" ? "" : SQLInfo().NormalizeName(Tables[i], FOwner.Options.QuoteNames, false);
        // The one query is reused, so it is closed before its SQL text changes.
        FQuery.Close();
        FQuery.SQL.Text = Query != "" ? Query : "SELECT * FROM " + TableName;
        FQuery.Open();
        if (TableName == "" && TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FQuery).Count > 0)
          TableName = TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FQuery)[0].TableName;
        // Progress is reported once per pass, with a zero-based index and Percent 0.
        DoBackupProgress(TableName, i, Count, 0);
        string Columns = "";
        // Built once per table from the opened query's fields, e.g. fields ID and NAME give "ID,
        // NAME", with quotes added when QuoteNames is set.
        if (FOwner.Options.CompleteInsert)
          for (int f = 0; f < FQuery.FieldCount; f++)
            Columns += (f > 0 ? ", " : "") + SQLInfo().NormalizeName(FQuery.Fields[f].FieldName, FOwner.Options.QuoteNames, false);
        if (FOwner.Options.AddDrop)
          Add("DELETE FROM " + TableName + ";");
        // One INSERT per record: for table T, a record with ID = 1 and a null NAME, and no column
        // list, the line is INSERT INTO T VALUES (1, NULL);
        while (!FQuery.Eof) {
          System.Text.StringBuilder SB = new System.Text.StringBuilder("INSERT INTO ").Append(TableName);
          if (Columns != "")
            SB.Append('(').Append(Columns).Append(')');
          SB.Append(" VALUES (");
          for (int f = 0; f < FQuery.FieldCount; f++)
            SB.Append(f > 0 ? ", " : "").Append(GetFieldValueForDump(FQuery.Fields[f]));
          Add(SB.Append(");").ToString());
          FQuery.Next();
        }
        // A blank line separates one table's statements from the next.
        Add("");
      }
      FQuery.Close();
    }

    /// <summary>
    /// The base processor handles no property and returns false for every Prop.
    /// </summary>
    public virtual bool SetProp(int Prop, [Borland.Vcl.Variant] object Value) {
      return false;
    }

    public virtual bool GetProp(int Prop, [Borland.Vcl.Variant] ref object Value) {
      return false;
    }
  }
}
