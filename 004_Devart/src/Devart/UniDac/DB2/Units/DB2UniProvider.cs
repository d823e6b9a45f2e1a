/*
 * Registers the DB2 provider with the UniDAC provider registry and builds two lookup lists:
 * function names mapped to DB2 SQL templates, and macro names mapped to values. The static
 * constructor initializes every DB2 and ODBC dependency. It then hands over Finalization and calls
 * RegisterProviderData. Finalization unregisters the same provider instance and frees both lists.
 * RegisterComponent is a separate entry point that places the provider class on the "UniDAC
 * Providers" component page.
 */
using Borland.Vcl;
using Borland.Delphi;
using Devart.UniDac.ODBC.Units;
using Devart.ODBCDac.Units;
using Devart.Dac.Units;
using Devart.UniDac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.UniDac.DB2.Units {
public sealed class DB2UniProvider {
  /// <summary>
  /// Each entry's string is a function name, and its object is the DB2 template written in Delphi
  /// Format syntax.
  /// </summary>
  internal static Borland.Vcl.TStringList DB2Functions;
  internal static Borland.Vcl.TStringList DB2Macros;
  /// <summary>
  /// DB2ConnectionPoolUni and DB2DataTypeMapUni are among the initialized types, so the pool lock
  /// and the DB2 type codes exist before the provider is registered.
  /// </summary>
  static DB2UniProvider() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
    RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
    RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
    RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ServicesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ConnectionPoolUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2DataTypeMapUni).TypeHandle);
    Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
    RegisterProviderData();
  }
  public static void RegisterComponent() {
    // Registers the one shared DB2ProviderClass instance, the same one that RegisterProviderData
    // adds to UniProviders.
    Borland.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[] { TDB2UniProvider.DB2ProviderClass.SharedInstance });
  }
  /// <summary>
  /// Unregisters the provider before freeing the lists that RegisterProviderData created.
  /// </summary>
  public static void Finalization() {
    try {
      Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TDB2UniProvider.DB2ProviderClass.SharedInstance);
      ((Borland.Vcl.TStrings)DB2Functions).Free();
      ((Borland.Vcl.TStrings)DB2Macros).Free();
    } finally {
    }
  }
  /// <summary>
  /// Registers the provider first and then fills the two lists, so the lists are created only after
  /// the provider is in UniProviders.
  /// </summary>
  public static void RegisterProviderData() {
    Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TDB2UniProvider.DB2ProviderClass.SharedInstance);
    DB2Functions = new Borland.Vcl.TStringList();
    DB2Functions.AddObject("USER", "USER");
    DB2Functions.AddObject("CHAR_LENGTH", "LENGTH(%s)");
    // The index specifiers reverse the arguments: LOCATE with arguments 'x' and col becomes
    // POSSTR(col, 'x').
    DB2Functions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
    DB2Functions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
    // Two arguments a and b produce a || b, which uses the SQL concatenation operator instead of a
    // function call.
    DB2Functions.AddObject("CONCAT", "%s || %s");
    DB2Functions.AddObject("CHAR", "CHR(%s)");
    DB2Functions.AddObject("TRIM", "TRIM(%s)");
    DB2Functions.AddObject("TRUNCATE", "TRUNCATE(%s, %s)");
    DB2Functions.AddObject("CEILING", "CEILING(%s)");
    DB2Functions.AddObject("CURRENT_DATE", "CURRENT_DATE");
    DB2Functions.AddObject("YEAR", "YEAR(%s)");
    DB2Functions.AddObject("MONTH", "MONTH(%s)");
    DB2Functions.AddObject("DAY", "DAY(%s)");
    // The three literal entries cast their one argument to TIMESTAMP, DATE or TIME. TODATE uses
    // the same TIMESTAMP cast as __DATE_TIME_LITERAL.
    DB2Functions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS TIMESTAMP)");
    DB2Functions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
    DB2Functions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
    DB2Functions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
    DB2Functions.AddObject("TONUMBER", "CAST(%s AS DOUBLE)");
    DB2Functions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");
    // Each macro's string is its name, and its object is the replacement value; PROVIDER maps to
    // "DB2".
    DB2Macros = new Borland.Vcl.TStringList();
    DB2Macros.AddObject("PROVIDER", "DB2");
    DB2Macros.AddObject("DB2", "");
    DB2Macros.AddObject("DATETIME", "TIMESTAMP");
    DB2Macros.AddObject("DOUBLE", "DOUBLE");
    DB2Macros.AddObject("VARCHAR", "VARCHAR");
  }
}
}
