/*
 * Runs the type initializers of the runtime, VCL and shared data-access units, then MSParserUni,
 * MSConstsUni and OLEDBAccessUni, in that order, when this class is first used, and then calls
 * InitializeScriptProcessor.
 */
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.Sdac;

namespace Devart.Sdac.Units
{
  public sealed class MSScriptProcessorUni
  {
    static MSScriptProcessorUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MSParserUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MSConstsUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
      InitializeScriptProcessor();
    }
    /// <summary>
    /// Its body is empty, so loading this class has no effect beyond forcing those initializers.
    /// </summary>
    public static void InitializeScriptProcessor()
    {
    }
    /// <summary>
    /// Declares a private static field of the script processor type; this class does not assign it.
    /// </summary>
    private static class MSScriptProcessorHolder
    {
      private static TMSScriptProcessor TMSScriptProcessor;
    }
  }
}
