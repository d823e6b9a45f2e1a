/*
 * Connect-dialog and SQL-formatter classes for the MySQL provider. Each has a class-reference type
 * whose Default instance records the component's type handle. Each also has a static constructor
 * that forces the MySQL provider unit to initialize. TMySqlFormatter's constructor then points its
 * function and macro tables at that unit's lists, which the unit's static constructor fills.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.UniDac;
using Devart.UniDac.MySQL.Units;
using System.Runtime.CompilerServices;

namespace Devart.UniDac.MySQL
{
  /// <summary>
  /// Connect-dialog defaults used when the selected provider is MySQL.
  /// </summary>
  [TUnitName("Devart.UniDac.MySQL.MySQLUniProvider")]
  public class TMyConnectDialogService : TConnectDialogService
  {
    [ComVisible(false), CLSCompliant(false)]
    public class MyConnectDialogServiceClass : TConnectDialogService.ConnectDialogServiceClass
    {
      public static MyConnectDialogServiceClass Default = new MyConnectDialogServiceClass();
      public MyConnectDialogServiceClass() { FInstanceTypeHandle = typeof(TMyConnectDialogService).TypeHandle; }
    }

    static TMyConnectDialogService()
    {
      RuntimeHelpers.RunClassConstructor(typeof (MySQLUniProvider).TypeHandle);
    }
  }

  /// <summary>
  /// SQL formatter that uses the MySQL function and macro tables.
  /// </summary>
  [TUnitName("Devart.UniDac.MySQL.MySQLUniProvider")]
  public class TMySqlFormatter : TUniSqlFormatter
  {
    [ComVisible(false), CLSCompliant(false)]
    public class MySqlFormatterClass : TUniSqlFormatter.UniSqlFormatterClass
    {
      public static MySqlFormatterClass Default = new MySqlFormatterClass();
      public MySqlFormatterClass() { FInstanceTypeHandle = typeof(TMySqlFormatter).TypeHandle; }
    }

    static TMySqlFormatter()
    {
      RuntimeHelpers.RunClassConstructor(typeof (MySQLUniProvider).TypeHandle);
    }

    public TMySqlFormatter()
    {
      // The lists are shared, not copied: every formatter instance reads the same tables, and the
      // provider unit frees them in its Finalization.
      this.FFunctions = MySQLUniProvider.MyFunctions;
      this.FPredefinedMacros = MySQLUniProvider.MyMacros;
    }
  }
}
