/*
 * Supplies PostgreSQL-specific services to the universal provider: a connect dialog with a default
 * database, and an SQL formatter loaded with PostgreSQL function and macro tables. Both static
 * constructors run the PostgreSQLUniProvider unit initializer first.
 */
using Borland.Delphi;
using Devart.UniDac;
using Devart.UniDac.PostgreSQL.Units;
using System.Runtime.CompilerServices;

namespace Devart.UniDac.PostgreSQL
{
  [TUnitName("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
  public partial class TPgConnectDialogService : TConnectDialogService
  {
    static TPgConnectDialogService()
    {
      RuntimeHelpers.RunClassConstructor(typeof (PostgreSQLUniProvider).TypeHandle);
    }

    public TPgConnectDialogService()
    {
    }

    public override string GetDefaultDatabase()
    {
      // Every PostgreSQL cluster creates template1, so it serves as a connect target before a
      // database is chosen.
      string Result = "template1";
      return Result;
    }
  }

  [TUnitName("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
  public partial class TPgSqlFormatter : TUniSqlFormatter
  {
    static TPgSqlFormatter()
    {
      RuntimeHelpers.RunClassConstructor(typeof (PostgreSQLUniProvider).TypeHandle);
    }

    public TPgSqlFormatter()
    {
      this.FFunctions = PostgreSQLUniProvider.PgFunctions;
      this.FPredefinedMacros = PostgreSQLUniProvider.PgMacros;
    }
  }
}
