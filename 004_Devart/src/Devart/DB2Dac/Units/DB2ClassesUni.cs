/*
 * Defines the DB2 property IDs above prDB2Base and forces a long list of dependent classes to
 * initialize. The DB2 call and type-map classes are among them, so their type codes and
 * environment lock exist once this class is touched. InitClasses has an empty body, and no
 * finalization handler is registered.
 */
using Borland.Vcl;
using Borland.Delphi;
using Devart.ODBCDac.Units;
using Devart.Dac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.DB2Dac.Units {
public sealed class DB2ClassesUni {
  /// <summary>
  /// Property IDs are offsets from prDB2Base: prSchema is 2000 + 1 = 2001 and prFunctionPath is
  /// 2000 + 2 = 2002.
  /// </summary>
  public const ushort prDB2Base = 2000;
  public const ushort prSchema = prDB2Base + 1;
  public const ushort prFunctionPath = prDB2Base + 2;
  /// <summary>
  /// Referencing any member of this class runs these type initializers in the listed order, which
  /// includes DB2CallUni and DB2DataTypeMapUni.
  /// </summary>
  static DB2ClassesUni() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2CallUni).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConstsUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2DataTypeMapUni).TypeHandle);
    InitClasses();
  }
  /// <summary>
  /// Has an empty body; it is called at the end of the static constructor.
  /// </summary>
  public static void InitClasses() {
  }
}
}
