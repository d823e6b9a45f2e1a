/*
 * Holds the DB2 connection pool manager slot and the critical section meant to guard its creation.
 * The static constructor leaves the manager null and creates the lock. Finalization frees the
 * manager, clears the slot, and then frees the lock.
 */
using Borland.Vcl;
using Borland.Delphi;
using Devart.ODBCDac.Units;
using Devart.Dac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.DB2Dac.Units {
public sealed class DB2ConnectionPoolUni {
  /// <summary>
  /// Starts as null and is not assigned anywhere in this class.
  /// </summary>
  internal static TDB2ConnectionPoolManager ConnectionPoolManager;
  internal static Borland.Vcl.TCriticalSection LockPoolManagerCreate;
  /// <summary>
  /// The dependency classes, which include DB2ClassesUni and CRConnectionPool, are initialized
  /// before the pool state is set up.
  /// </summary>
  static DB2ConnectionPoolUni() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
    InitPoolState();
  }
  /// <summary>
  /// Frees the manager before the lock, and sets the field to null between the two steps.
  /// </summary>
  public static void Finalization() {
    try {
      ConnectionPoolManager.Free();
      ConnectionPoolManager = null;
      ((Borland.Vcl.TSynchroObject)LockPoolManagerCreate).Free();
    } finally {
    }
  }
  /// <summary>
  /// Sets the manager to null and creates the creation lock; the static constructor calls it once.
  /// </summary>
  public static void InitPoolState() {
    ConnectionPoolManager = null;
    LockPoolManagerCreate = new Borland.Vcl.TCriticalSection();
  }
}
}
