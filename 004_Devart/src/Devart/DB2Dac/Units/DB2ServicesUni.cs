/*
 * Holds two DB2 service property IDs and initializes the classes the DB2 services build on.
 * InitServices has an empty body, and no finalization handler is registered. So using this class
 * only forces its dependencies to initialize and exposes the two constants.
 */
using Borland.Vcl;
using Borland.Delphi;
using Devart.ODBCDac.Units;
using Devart.Dac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.DB2Dac.Units {
public sealed class DB2ServicesUni {
  /// <summary>
  /// The IDs are typed as byte and are consecutive: prKeySequence is 101 and prSequenceMode is 102.
  /// </summary>
  public const byte prKeySequence = 101;
  public const byte prSequenceMode = 102;
  /// <summary>
  /// Referencing any member initializes the ODBC services, parser and DB2 classes in this order,
  /// before InitServices runs.
  /// </summary>
  static DB2ServicesUni() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
    InitServices();
  }
  /// <summary>
  /// Has an empty body; the static constructor calls it last.
  /// </summary>
  public static void InitServices() {
  }
}
}
