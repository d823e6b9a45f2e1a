/*
 * Holds the SQLite property identifiers and two shared statics, a TCriticalSection and a
 * TSQLiteInfo. The static constructor creates both through InitializeState, and Finalization frees
 * them.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed partial class LiteClassesUni
  {
    /// <summary>
    /// Identifiers start above prLiteBase 1000 and run to 1015, with 1009 and 1014 left unassigned;
    /// each value is distinct, so a new identifier needs an unused number.
    /// </summary>
    public const UInt16 prLiteBase = 1000;
    public const UInt16 prUseUnicode = 1001;
    public const UInt16 prClientLibrary = 1002;
    public const UInt16 prDumpData = 1003;
    public const UInt16 prEncryptionKey = 1004;
    public const UInt16 prASCIIDataBase = 1005;
    public const UInt16 prEnableSharedCache = 1006;
    public const UInt16 prBusyTimeout = 1007;
    public const UInt16 prReadUncommitted = 1008;
    public const UInt16 prDefaultCollations = 1010;
    public const UInt16 prDateFormat = 1011;
    public const UInt16 prTimeFormat = 1012;
    public const UInt16 prForeignKeys = 1013;
    public const UInt16 prForceCreateDatabase = 1015;
    internal static TCriticalSection hLockConnectCount;
    public static TSQLiteInfo SQLiteInfo;

    static LiteClassesUni()
    {
      // Finalization is handed over, wrapped in a _FinalizeHandler, before InitializeState creates
      // the two objects it frees.
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
      InitializeState();
    }

    public static void Finalization()
    {
      try
      {
        hLockConnectCount.Free();
        SQLiteInfo.Free();
      }
      finally
      {
      }
    }

    public static void InitializeState()
    {
      hLockConnectCount = new TCriticalSection();
      SQLiteInfo = new TSQLiteInfo(null);
    }
  }
}
