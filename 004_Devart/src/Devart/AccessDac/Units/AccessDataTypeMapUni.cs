/*
 * Declares the numeric codes of the Access column types, registers their names in the shared
 * CRDataTypeMap.DBTypeInfos table and owns one TAccessConverterManager. The static constructor
 * first runs the constructors of its dependencies. It then hands Finalization, wrapped in a
 * _FinalizeHandler, to Borland.Delphi.Units.System. Last, it calls InitializeConverterManager,
 * which fills the type table before creating the manager.
 */
namespace Devart.AccessDac.Units
{
  using System;
  using Borland.Vcl.Units;
  using Borland.Delphi;
  using Borland.Delphi.Units;
  using Devart.Dac.Units;
  using Devart.ODBCDac.Units;




  public sealed class AccessDataTypeMapUni
  {
    public const byte accOffset = 100;
    /// <summary>
    /// Type codes lie above accBase, so accText is 1103 = accBase + 3; accCurrency and accNumeric
    /// share the value 1115.
    /// </summary>
    public const ushort accBase = 1100;
    public const ushort accBinary = 1121;
    public const ushort accBit = 1120;
    public const ushort accCurrency = 1115;
    public const ushort accDateTime = 1119;
    public const ushort accLongBinary = 1123;
    public const ushort accLongText = 1105;
    public const ushort accSingle = 1114;
    public const ushort accDouble = 1113;
    public const ushort accByte = 1108;
    public const ushort accInteger = 1107;
    public const ushort accLong = 1109;
    public const ushort accNumeric = 1115;
    public const ushort accText = 1103;
    public const ushort accVarBinary = 1122;
    /// <summary>
    /// Null until InitializeConverterManager runs from the static constructor; Finalization frees
    /// it.
    /// </summary>
    internal static TAccessConverterManager AccessConverterManager;

    static AccessDataTypeMapUni()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDataTypeMap).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCCallUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCDataTypeMapUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccessClassesUni).TypeHandle);
      // Finalization is passed as a delegate, not called, and the manager it frees is only created
      // on the next line.
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
      InitializeConverterManager();
    }

    /// <summary>
    /// Adds thirteen entries, each under its code and type name; Numeric alone sets both flags,
    /// while Text, Binary and VarBinary set only the first.
    /// </summary>
    public static void InitAccessTypes()
    {
      CRDataTypeMap.DBTypeInfos.Add(accText, "Text", true, false);
      CRDataTypeMap.DBTypeInfos.Add(accLongText, "LongText", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accByte, "Byte", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accInteger, "Integer", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accLong, "Long", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accSingle, "Single", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accDouble, "Double", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accNumeric, "Numeric", true, true);
      CRDataTypeMap.DBTypeInfos.Add(accDateTime, "DateTime", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accBit, "Bit", false, false);
      CRDataTypeMap.DBTypeInfos.Add(accBinary, "Binary", true, false);
      CRDataTypeMap.DBTypeInfos.Add(accVarBinary, "VarBinary", true, false);
      CRDataTypeMap.DBTypeInfos.Add(accLongBinary, "LongBinary", false, false);
    }

    public static void Finalization()
    {
      try
      {
        AccessConverterManager.Free();
      }
      finally
      {
      }
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeConverterManager()
    {
      // The type entries are in DBTypeInfos before the manager is constructed.
      InitAccessTypes();
      AccessConverterManager = new TAccessConverterManager();
    }
  }
}
