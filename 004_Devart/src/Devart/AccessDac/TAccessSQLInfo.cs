/*
 * Supplies SQL syntax rules for this dialect: identifiers are quoted with a backtick on both sides
 * and treated as mixed case, and everything else comes from the ODBC base class. The nested
 * factory is built once in its static constructor and uses the ODBC factory's shared instance as
 * its parent. It creates info objects bound to a given parser class.
 */
using System;
using Devart.Dac;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.ODBCDac;
using Borland.Delphi;

namespace Devart.AccessDac
{
  [TUnitName("Devart.AccessDac.AccessClassesUni")]
  public partial class TAccessSQLInfo : Devart.ODBCDac.TODBCSQLInfo
  {
    public override char LeftQuote()
    {
      // Both sides return the same character, so a quoted name reads `Order Details` rather than
      // using different opening and closing brackets.
      return '`';
    }

    public override char RightQuote()
    {
      return '`';
    }

    public override Devart.Dac.TIdentCase IdentCase()
    {
      return Devart.Dac.TIdentCase.icMixed;
    }

    static TAccessSQLInfo()
    {
      RuntimeHelpers.RunClassConstructor(typeof(global::Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
    }

    public TAccessSQLInfo(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
      : base(ParserClass)
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class AccessSQLInfoFactory : Devart.ODBCDac.TODBCSQLInfo.ODBCSQLInfoClass
    {
      public static AccessSQLInfoFactory Instance;

      public AccessSQLInfoFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TAccessSQLInfo).TypeHandle;
        FClassParent = Devart.ODBCDac.TODBCSQLInfo.ODBCSQLInfoClass.SharedInstance;
      }

      static AccessSQLInfoFactory()
      {
        Instance = new TAccessSQLInfo.AccessSQLInfoFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TAccessSQLInfo).TypeHandle);
      }

      public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
      {
        return new TAccessSQLInfo(ParserClass);
      }
    }
  }
}
