/*
 * Registers the server data types this provider knows with the shared type-info table and creates
 * the converter manager used for them. Each type has a fixed ushort code from 301 to 329, one per
 * type with no gaps, and msBase, 300, sits just below the first. Loading the class runs its
 * dependencies' type initializers, registers Finalization as an exit procedure, then calls
 * InitializeDataTypeMap, which fills the table before creating the manager. Finalization frees
 * that manager when the exit procedures run.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac;

namespace Devart.Sdac.Units
{
  public sealed class MSDataTypeMapUni
  {
    /// <summary>
    /// msBase itself is never passed to DBTypeInfos.Add below; a type's code minus msBase gives its
    /// position in the list, e.g. msInt, 304, is the fourth.
    /// </summary>
    public const ushort msBase = 300;
    public const ushort msBit = 301;
    public const ushort msTinyint = 302;
    public const ushort msSmallint = 303;
    public const ushort msInt = 304;
    public const ushort msBigint = 305;
    public const ushort msDecimal = 306;
    public const ushort msSmallmoney = 307;
    public const ushort msMoney = 308;
    public const ushort msFloat = 309;
    public const ushort msReal = 310;
    public const ushort msDatetime = 311;
    public const ushort msSmalldatetime = 312;
    public const ushort msDate = 313;
    public const ushort msTime = 314;
    public const ushort msDatetime2 = 315;
    public const ushort msDatetimeoffset = 316;
    public const ushort msChar = 317;
    public const ushort msVarchar = 318;
    public const ushort msText = 319;
    public const ushort msNChar = 320;
    public const ushort msNVarchar = 321;
    public const ushort msNText = 322;
    public const ushort msBinary = 323;
    public const ushort msVarbinary = 324;
    public const ushort msImage = 325;
    public const ushort msTimestamp = 326;
    public const ushort msUniqueIdentifier = 327;
    public const ushort msSqlVariant = 328;
    public const ushort msXml = 329;
    /// <summary>
    /// Holds no manager until InitializeDataTypeMap assigns one; Finalization frees whatever it
    /// holds at exit.
    /// </summary>
    internal static TMSConverterManager MSConverterManager = default(TMSConverterManager);
    static MSDataTypeMapUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      // CRDataTypeMap's initializer is forced before InitMSTypes runs, since InitMSTypes adds
      // entries to its DBTypeInfos table.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(OLEDBCUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
      // The exit procedure is registered before the manager exists, so Finalization is already
      // queued when InitializeDataTypeMap runs.
      Borland.Delphi.Units.System.AddExitProc(new _FinalizeHandler(Finalization));
      InitializeDataTypeMap();
    }
    internal static void InitMSTypes()
    {
      // Both flags are false for most types; the first is true for Decimal, Char, Varchar, NChar,
      // NVarchar, Binary and Varbinary, and Decimal alone has both set. Adding a type needs a new
      // constant above and a matching line here.
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msBit, "Bit", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msTinyint, "Tinyint", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msSmallint, "Smallint", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msInt, "Int", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msBigint, "Bigint", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msDecimal, "Decimal", true, true);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msSmallmoney, "Smallmoney", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msMoney, "Money", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msFloat, "Float", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msReal, "Real", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msDatetime, "Datetime", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msSmalldatetime, "Smalldatetime", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msDate, "Date", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msTime, "Time", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msDatetime2, "Datetime2", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msDatetimeoffset, "Datetimeoffset", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msChar, "Char", true, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msVarchar, "Varchar", true, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msText, "Text", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msNChar, "NChar", true, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msNVarchar, "NVarchar", true, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msNText, "NText", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msBinary, "Binary", true, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msVarbinary, "Varbinary", true, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msImage, "Image", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msTimestamp, "Timestamp", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msUniqueIdentifier, "UniqueIdentifier", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msSqlVariant, "SqlVariant", false, false);
      CRDataTypeMap.DBTypeInfos.Add(MSDataTypeMapUni.msXml, "Xml", false, false);
    }
    public static void Finalization()
    {
      // The finally block is empty, so an exception from Free still propagates to whoever runs
      // Finalization.
      try
      {
        MSDataTypeMapUni.MSConverterManager.Free();
      }
      finally
      {
      }
    }
    public static void InitializeDataTypeMap()
    {
      // Types are registered before the manager is created, so the table is already filled by the
      // time the manager exists.
      MSDataTypeMapUni.InitMSTypes();
      MSDataTypeMapUni.MSConverterManager = new TMSConverterManager();
    }
    /// <summary>
    /// Declares its own private static field of the converter manager type, distinct from
    /// MSConverterManager; only MSConverterManager is assigned or freed in this class.
    /// </summary>
    private static class MSConverterHolder
    {
      private static TMSConverterManager TMSConverterManager;
    }
  }
}
