/*
 * Lazily creates one shared TDB2Environment and guards it with one critical section.
 * InitEnvironment creates the lock and clears DB2Env from the static constructor.
 * GetDB2Environment then builds the environment on first use while holding the lock.
 */
using Borland.Vcl;
using Borland.Delphi;
using Devart.ODBCDac.Units;
using Devart.Dac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.DB2Dac.Units {
public sealed class DB2CallUni {
  /// <summary>
  /// DB2DLLName and DB2DLL hold the same file name.
  /// </summary>
  public const string DB2DLLName = "db2cli.dll";
  public const string DB2DLL = "db2cli.dll";
  internal static TDB2Environment DB2Env;
  internal static Borland.Vcl.TCriticalSection LockDB2Env;
  static DB2CallUni() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
    Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
    InitEnvironment();
  }
  /// <summary>
  /// The null check runs inside Enter/Leave, so concurrent first calls create only one environment.
  /// The finally releases the lock even if the constructor throws. The same lock object is passed
  /// into the environment, so both share one critical section.
  /// </summary>
  public static IDB2Environment GetDB2Environment() {
    LockDB2Env.Enter();
    try {
      if (DB2Env == null) {
        DB2Env = new TDB2Environment(LockDB2Env);
      }
    } finally {
      LockDB2Env.Leave();
    }
    return DB2Env;
  }
  /// <summary>
  /// Frees only the critical section made in InitEnvironment.
  /// </summary>
  public static void Finalization() {
    try {
      ((Borland.Vcl.TSynchroObject)LockDB2Env).Free();
    } finally {
    }
  }
  /// <summary>
  /// Must run before GetDB2Environment because it creates the lock that method enters. The static
  /// constructor guarantees this order.
  /// </summary>
  public static void InitEnvironment() {
    LockDB2Env = new Borland.Vcl.TCriticalSection();
    DB2Env = null;
  }
}
}
