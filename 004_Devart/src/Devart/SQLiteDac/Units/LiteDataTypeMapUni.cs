/*
 * Defines numeric codes for SQLite column types and registers each one with a display name and two
 * flags in CRDataTypeMap.DBTypeInfos. It also owns the shared TLiteConverterManager. The static
 * constructor hands Finalization over as a _FinalizeHandler, then InitializeConverterManager fills
 * the type table before it creates the manager. Finalization frees only the manager.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed class LiteDataTypeMapUni
  {
    /// <summary>
    /// Registered codes run consecutively from 601 to 630, one above liteBase, and liteBase itself
    /// is never added. A new type takes an unused code such as 631 and needs its own Add call in
    /// InitLiteTypes.
    /// </summary>
    public const UInt16 liteBase = 600;
    public const UInt16 liteInteger = 601;
    public const UInt16 liteReal = 602;
    public const UInt16 liteText = 603;
    public const UInt16 liteBlob = 604;
    public const UInt16 liteNull = 605;
    public const UInt16 liteTinyInt = 606;
    public const UInt16 liteInt2 = 607;
    public const UInt16 liteSmallInt = 608;
    public const UInt16 liteInt = 609;
    public const UInt16 liteMediumInt = 610;
    public const UInt16 liteBigInt = 611;
    public const UInt16 liteUBigInt = 612;
    public const UInt16 liteInt8 = 613;
    public const UInt16 liteInt64 = 614;
    public const UInt16 liteChar = 615;
    public const UInt16 liteVarChar = 616;
    public const UInt16 liteClob = 617;
    public const UInt16 liteFloat = 618;
    public const UInt16 liteDouble = 619;
    public const UInt16 liteNumeric = 620;
    public const UInt16 liteDecimal = 621;
    public const UInt16 liteNumber = 622;
    public const UInt16 liteMoney = 623;
    public const UInt16 liteBool = 624;
    public const UInt16 liteBinary = 625;
    public const UInt16 liteVarBinary = 626;
    public const UInt16 liteDate = 627;
    public const UInt16 liteTime = 628;
    public const UInt16 liteDateTime = 629;
    public const UInt16 liteTimestamp = 630;
    internal static TLiteConverterManager LiteConverterManager;

    static LiteDataTypeMapUni()
    {
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
      InitializeConverterManager();
    }

    public static void InitLiteTypes()
    {
      // Each Add passes a code, a display name and two booleans. Entries are not added in code
      // order: SmallInt (608) is added before Int2 (607).
      CRDataTypeMap.DBTypeInfos.Add(liteInteger, "Integer", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteReal, "Real", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteText, "Text", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteBlob, "BLOB", false, false);
      // liteNull is registered under the name Unknown rather than Null.
      CRDataTypeMap.DBTypeInfos.Add(liteNull, "Unknown", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteTinyInt, "TinyInt", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteSmallInt, "SmallInt", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteInt2, "Int2", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteInt, "Int", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteMediumInt, "MediumInt", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteBigInt, "BigInt", false, false);
      // This is the only name here that contains a space.
      CRDataTypeMap.DBTypeInfos.Add(liteUBigInt, "Unsigned BigInt", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteInt8, "Int8", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteInt64, "Int64", false, false);
      // Char, VarChar, Numeric, Decimal, Number, Binary and VarBinary are the only entries whose
      // first flag is true.
      CRDataTypeMap.DBTypeInfos.Add(liteChar, "Char", true, false);
      CRDataTypeMap.DBTypeInfos.Add(liteVarChar, "VarChar", true, false);
      CRDataTypeMap.DBTypeInfos.Add(liteClob, "CLOB", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteFloat, "Float", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteDouble, "Double", false, false);
      // Numeric, Decimal and Number are the only three entries with both flags true.
      CRDataTypeMap.DBTypeInfos.Add(liteNumeric, "Numeric", true, true);
      CRDataTypeMap.DBTypeInfos.Add(liteDecimal, "Decimal", true, true);
      CRDataTypeMap.DBTypeInfos.Add(liteNumber, "Number", true, true);
      CRDataTypeMap.DBTypeInfos.Add(liteMoney, "Money", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteBool, "Bool", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteBinary, "Binary", true, false);
      CRDataTypeMap.DBTypeInfos.Add(liteVarBinary, "VarBinary", true, false);
      CRDataTypeMap.DBTypeInfos.Add(liteDate, "Date", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteTime, "Time", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteDateTime, "DateTime", false, false);
      CRDataTypeMap.DBTypeInfos.Add(liteTimestamp, "Timestamp", false, false);
    }

    public static void Finalization()
    {
      try
      {
        // Only the converter manager is freed; the DBTypeInfos entries added by InitLiteTypes stay
        // in place.
        LiteConverterManager.Free();
      }
      finally
      {
      }
    }

    public static void InitializeConverterManager()
    {
      // InitLiteTypes runs first, so all 30 type entries exist before the TLiteConverterManager is
      // constructed.
      InitLiteTypes();
      LiteConverterManager = new TLiteConverterManager();
    }
  }
}
