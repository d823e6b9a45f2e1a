/*
 * Forces the static constructors of the runtime units and the shared CRParser and CRTypes units to
 * run when this type is first touched. It then calls InitializeParser, which is empty, so the
 * class keeps no parser state of its own.
 */
namespace Devart.AccessDac.Units
{
  using Borland.Vcl.Units;
  using Borland.Delphi;
  using Borland.Delphi.Units;
  using Devart.Dac.Units;
  using Devart.ODBCDac.Units;




  public sealed class AccessParserUni
  {
    static AccessParserUni()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
      InitializeParser();
    }

    /// <summary>
    /// NoInlining keeps the empty hook as its own call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeParser()
    {
    }
  }
}
