/*
 * Sets up the ASE column type codes in the shared type table and owns the ASE converter manager.
 * When the class is first used, the static constructor forces its dependencies to initialize. It
 * then hands over Finalization and calls InitializeConverter. That call adds every code to
 * CRDataTypeMap.DBTypeInfos and creates ASEConverterManager. Finalization frees that manager.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.ASEDac.Units {
public sealed class ASEDataTypeMapUni {
  /// <summary>
  /// aseBase is 1000 plus aseOffset, and each type code below is aseBase plus a small index, so
  /// aseChar is 1300 + 1 = 1301; 1306, 1310 and 1316 are not used.
  /// </summary>
  public const ushort aseOffset = 300;
  public const ushort aseBase = 1300;
  public const ushort aseChar = 1301;
  public const ushort aseUniChar = 1302;
  public const ushort aseVarchar = 1303;
  public const ushort aseUniVarChar = 1304;
  public const ushort aseSmallint = 1307;
  public const ushort aseTinyInt = 1308;
  public const ushort aseInteger = 1309;
  public const ushort aseDecimal = 1311;
  public const ushort aseFloat = 1312;
  public const ushort aseDouble = 1313;
  public const ushort aseReal = 1314;
  public const ushort aseNumeric = 1315;
  public const ushort aseDate = 1317;
  public const ushort aseTime = 1318;
  public const ushort aseDateTime = 1319;
  public const ushort aseBit = 1320;
  public const ushort aseBinary = 1321;
  public const ushort aseVarBinary = 1322;
  public const ushort aseImage = 1323;
  /// <summary>
  /// aseText is out of numeric order at 1305, which falls between aseUniVarChar and aseSmallint.
  /// </summary>
  public const ushort aseText = 1305;
  /// <summary>
  /// Each RunClassConstructor makes sure that type's static constructor has already run, so
  /// CRDataTypeMap.DBTypeInfos exists before InitASETypes adds to it.
  /// </summary>
  static ASEDataTypeMapUni() {
    RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
    RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCDataTypeMapUni).TypeHandle);
    RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
    RunClassConstructor(typeof(Devart.ASEDac.Units.ASEClassesUni).TypeHandle);
    // Finalization is passed in, wrapped in a _FinalizeHandler, before InitializeConverter creates
    // the manager it frees.
    Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
    InitializeConverter();
  }
  internal static TASEConverterManager ASEConverterManager;
  /// <summary>
  /// Adds each code with a display name and two flags to the shared DBTypeInfos table. Only Decimal
  /// and Numeric set both flags, and Float and Double set neither.
  /// </summary>
  public static void InitASETypes() {
    CRDataTypeMap.DBTypeInfos.Add(aseChar, "Char", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseUniChar, "UniChar", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseVarchar, "VarChar", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseUniVarChar, "UniVarChar", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseSmallint, "SmallInt", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseTinyInt, "TinyInt", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseInteger, "Integer", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseDecimal, "Decimal", true, true);
    CRDataTypeMap.DBTypeInfos.Add(aseFloat, "Float", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseDouble, "Double", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseReal, "Real", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseNumeric, "Numeric", true, true);
    CRDataTypeMap.DBTypeInfos.Add(aseDate, "Date", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseTime, "Time", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseDateTime, "DateTime", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseBit, "Bit", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseBinary, "Binary", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseVarBinary, "VarBinary", true, false);
    CRDataTypeMap.DBTypeInfos.Add(aseImage, "Image", false, false);
    CRDataTypeMap.DBTypeInfos.Add(aseText, "Text", false, false);
  }
  /// <summary>
  /// Frees the manager that InitializeConverter created; the try has an empty finally.
  /// </summary>
  public static void Finalization() {
    try {
      ASEConverterManager.Free();
    } finally {
    }
  }
  /// <summary>
  /// Registers the type codes first, then creates the converter manager; the static constructor
  /// calls it once.
  /// </summary>
  public static void InitializeConverter() {
    InitASETypes();
    ASEConverterManager = new TASEConverterManager();
  }
}
}
