/*
 * Describes SQLite's SQL dialect to the shared parsing code: identifiers are quoted with square
 * brackets and keep mixed case, and parameter names may not be quoted. After the base parser fills
 * the table list, each entry's full name is set to its plain table name. LiteInfoClass is the
 * factory that builds TSQLiteInfo objects around a given parser class.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Devart.SQLiteDac.Units;
using System.Runtime.InteropServices;
using Devart.Dac;
namespace Devart.SQLiteDac {
  public class TSQLiteInfo : TSQLInfo {
    /// <summary>
    /// SQLite identifiers are quoted with square brackets, e.g. [order].
    /// </summary>
    override public Char LeftQuote() {
      return '[';
    }
    override public Char RightQuote() {
      return ']';
    }
    override public TIdentCase IdentCase() {
      TIdentCase Result = TIdentCase.icMixed;
      return Result;
    }
    override public Boolean ParamQuoteAllowed() {
      Boolean Result = false;
      return Result;
    }
    override public void ParseTablesInfo([In] String SQL, TCRTablesInfo TablesInfo) {
      base.ParseTablesInfo(SQL, TablesInfo);
      Int32 I = 0;
      // Copies TableName into TableNameFull for each parsed table, so a query on [order] leaves
      // both names equal. With no tables, LastIndex is -1 and the loop body never runs.
      for (Int32 LastIndex = TablesInfo.Count - 1; I <= LastIndex; I++) {
        (TablesInfo[I] as TSQLiteTableInfo).TableNameFull = TablesInfo[I].TableName;
      }
    }
    static TSQLiteInfo() {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.SQLiteDac.Units.LiteClassesUni).TypeHandle);
    }
    public TSQLiteInfo(TSQLParser.SqlParserClass ParserClass) : base(ParserClass) {
    }
    [ComVisible(false)][CLSCompliant(false)]
    public class LiteInfoClass : TSQLInfo.SQLInfoFactory {
      public LiteInfoClass() {
        FInstanceTypeHandle = typeof (TSQLiteInfo).TypeHandle;
        FClassParent = TSQLInfo.SQLInfoFactory.Prototype;
      }
      static public readonly LiteInfoClass Instance = new LiteInfoClass();
      static LiteInfoClass() {
        RuntimeHelpers.RunClassConstructor(typeof (TSQLiteInfo).TypeHandle);
      }
      public override object CreateInstance(TSQLParser.SqlParserClass ParserClass) {
        object Result = new TSQLiteInfo(ParserClass);
        return Result;
      }
    }
  }
}
