/*
 * Supplies SQLite's SQL dialect settings: square-bracket identifier quoting, mixed identifier
 * case, no quoting of parameters, and table parsing that copies each table's plain name into its
 * full name. The nested metaclass links to the generic SQL-info metaclass and builds instances
 * around a given parser class.
 */
namespace Devart.SQLiteDac
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using Devart.Dac;

  public partial class TSQLiteInfo : TSQLInfo
  {
    /// <summary>
    /// Paired with RightQuote, so an identifier such as order details is written as [order
    /// details].
    /// </summary>
    public override Char LeftQuote()
    {
      Char Result = '\0';
      
      Result = '[';
      
      return Result;
    }

    public override Char RightQuote()
    {
      Char Result = '\0';
      
      Result = ']';
      
      return Result;
    }

    public override TIdentCase IdentCase()
    {
      TIdentCase Result = TIdentCase.icMixed;
      
      return Result;
    }

    public override bool ParamQuoteAllowed()
    {
      bool Result = false;
      
      Result = false;
      
      return Result;
    }

    public override void ParseTablesInfo(string SQL, TCRTablesInfo TablesInfo)
    {
      base.ParseTablesInfo(SQL, TablesInfo);
      
      // Every entry must be a TSQLiteTableInfo, because the as-cast yields null otherwise and the
      // assignment then throws a NullReferenceException. With Count 0 the upper bound is -1 and
      // the body never runs.
      for(int I = 0, _for1 = TablesInfo.Count - 1; I <= _for1; I++)
        (TablesInfo[I] as TSQLiteTableInfo).TableNameFull = TablesInfo[I].TableName;
    }

    static TSQLiteInfo()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.LiteClassesUni).TypeHandle);
    }

    public TSQLiteInfo(TSQLParser.MetaClass ParserClass) : 
      base(ParserClass)
    {
    }

    #region Nested Types

    [ComVisible(false)]
    [global::System.CLSCompliant(false)]
    public partial class MetaClass : TSQLInfo.MetaClass
    {
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TSQLiteInfo).TypeHandle;
        FClassParent = TSQLInfo.MetaClass.Instance;
      }

      static MetaClass()
      {
        // Instance is set before TSQLiteInfo's static constructor is forced, so code reached from
        // there already sees it.
        Instance = new TSQLiteInfo.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TSQLiteInfo).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(TSQLParser.MetaClass ParserClass)
      {
        object Result = new TSQLiteInfo(ParserClass);
        
        return Result;
      }
    }
    
    #endregion
  }
}
