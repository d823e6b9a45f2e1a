/*
 * Defines the DB2 column type codes and adds them to the shared type table, then owns the DB2
 * converter manager. The static constructor initializes its dependencies and passes Finalization.
 * Initialize adds the codes to CRDataTypeMap.DBTypeInfos before creating DB2ConverterManager, and
 * Finalization frees that manager.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.DB2Dac.Units {
public sealed class DB2DataTypeMapUni {
  /// <summary>
  /// db2Base is 1000 plus db2Offset, and every code is db2Base plus an index, so db2Char is 1400 +
  /// 1 = 1401. The values 1402, 1404, 1406, 1408, 1416 and 1420 are not used.
  /// </summary>
  public const ushort db2Offset = 400;
  public const ushort db2Base = 1400;
  public const ushort db2Char = 1401;
  public const ushort db2VarChar = 1403;
  public const ushort db2SmallInt = 1407;
  public const ushort db2Integer = 1409;
  public const ushort db2BigInt = 1410;
  public const ushort db2Decimal = 1411;
  public const ushort db2Float = 1412;
  public const ushort db2Double = 1413;
  public const ushort db2Real = 1414;
  public const ushort db2Numeric = 1415;
  public const ushort db2Date = 1417;
  public const ushort db2Time = 1418;
  public const ushort db2TimeStamp = 1419;
  public const ushort db2Binary = 1421;
  public const ushort db2VarBinary = 1422;
  public const ushort db2Blob = 1423;
  /// <summary>
  /// db2Clob is out of numeric order at 1405, between db2VarChar and db2SmallInt.
  /// </summary>
  public const ushort db2Clob = 1405;
  /// <summary>
  /// Initializes the listed types first, so DBTypeInfos exists before InitDB2Types adds to it.
  /// </summary>
  static DB2DataTypeMapUni() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCDataTypeMapUni).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
    RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ClassesUni).TypeHandle);
    Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
    Initialize();
  }
  internal static TDB2ConverterManager DB2ConverterManager;
  /// <summary>
  /// Adds each code with a display name and two flags. Only Decimal and Numeric set both flags, and
  /// here Real sets neither.
  /// </summary>
  public static void InitDB2Types() {
    CRDataTypeMap.DBTypeInfos.Add(db2Char, "Char", true, false);
    CRDataTypeMap.DBTypeInfos.Add(db2VarChar, "VarChar", true, false);
    CRDataTypeMap.DBTypeInfos.Add(db2SmallInt, "SmallInt", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Integer, "Integer", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2BigInt, "BigInt", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Decimal, "Decimal", true, true);
    CRDataTypeMap.DBTypeInfos.Add(db2Float, "Float", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Double, "Double", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Real, "Real", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Numeric, "Numeric", true, true);
    CRDataTypeMap.DBTypeInfos.Add(db2Date, "Date", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Time, "Time", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2TimeStamp, "TimeStamp", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Binary, "Binary", true, false);
    CRDataTypeMap.DBTypeInfos.Add(db2VarBinary, "VarBinary", true, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Blob, "Blob", false, false);
    CRDataTypeMap.DBTypeInfos.Add(db2Clob, "Clob", false, false);
  }
  /// <summary>
  /// Frees the converter manager created by Initialize.
  /// </summary>
  public static void Finalization() {
    try {
      DB2ConverterManager.Free();
    } finally {
    }
  }
  /// <summary>
  /// The type codes are added first and the converter manager is created after them.
  /// </summary>
  public static void Initialize() {
    InitDB2Types();
    DB2ConverterManager = new TDB2ConverterManager();
  }
}
}
