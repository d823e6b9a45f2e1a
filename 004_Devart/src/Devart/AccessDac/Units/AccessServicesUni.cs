/*
 * Prepares the Access services layer by forcing the static constructors of the runtime, dataset,
 * script, dump and ODBC service units, and of AccessClassesUni, to run in the listed order. It
 * then calls the empty InitializeServices hook. The class has no fields, so its only effect is
 * this ordering of other types' static initialization.
 */
namespace Devart.AccessDac.Units
{
  using Borland.Vcl.Units;
  using Borland.Delphi;
  using Borland.Delphi.Units;
  using Devart.Dac.Units;
  using Devart.ODBCDac.Units;




  public sealed class AccessServicesUni
  {
    /// <summary>
    /// Each RunClassConstructor call returns at once for a type whose constructor has already run,
    /// so this list can overlap with the lists in the other Access units without initializing
    /// anything twice.
    /// </summary>
    static AccessServicesUni()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAScript).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DADump).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCParserUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCCallUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
      // AccessClassesUni comes last; its own constructor pulls in AccessParserUni and
      // AccessDataTypeMapUni, so touching this class also registers the Access type names.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccessClassesUni).TypeHandle);
      InitializeServices();
    }

    /// <summary>
    /// Empty hook; NoInlining keeps it as a separate call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeServices()
    {
    }
  }
}
