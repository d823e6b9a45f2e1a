/*
 * Holds the numeric property codes for the Access provider. When the type is first touched, its
 * static constructor forces the static constructors of the runtime units, the shared data-access
 * units and the ODBC and Access units to run in the listed order. It then calls its own
 * initialization hook, which is empty.
 */
namespace Devart.AccessDac.Units
{
  using Borland.Vcl.Units;
  using Borland.Delphi;
  using Borland.Delphi.Units;
  using Devart.Dac.Units;
  using Devart.ODBCDac.Units;




  public sealed class AccessClassesUni
  {
    /// <summary>
    /// Base of the Access property codes; each code below is the base plus a small offset, so
    /// prSystemDatabase is 2001 = 2000 + 1.
    /// </summary>
    public const ushort prAccessBase = 2000;
    public const ushort prSystemDatabase = 2001;
    public const ushort prExtendedAnsiSQL = 2002;
    public const ushort prExclusiveLock = 2003;

    /// <summary>
    /// RunClassConstructor runs a type's static constructor at most once and returns at once for a
    /// type already initialized, so this list only guarantees that each dependency's static state
    /// exists before InitializeClasses.
    /// </summary>
    static AccessClassesUni()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDataTypeMap).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCCallUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccessParserUni).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCConstsUni).TypeHandle);
      // AccessDataTypeMapUni asks for this class's constructor in turn; the runtime neither reruns
      // nor waits on a constructor already in progress on the same thread, so the cycle stops
      // there.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccessDataTypeMapUni).TypeHandle);
      InitializeClasses();
    }

    /// <summary>
    /// NoInlining keeps the empty hook as a separate call from the static constructor.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeClasses()
    {
    }
  }
}
