/*
 * Registers this provider with the provider registry and builds two lookup lists: function names
 * mapped to SQL templates with %s slots, and macro names mapped to replacement text. Loading the
 * class forces its dependencies' type initializers, registers Finalization as an exit procedure
 * and then calls InitializeProvider. Finalization undoes that work: it unregisters the provider
 * and frees both lists. RegisterComponent is separate and is not called from the static
 * constructor.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.IbDac;
using Devart.UniDac.Units;

namespace Devart.UniDac.InterBase.Units
{
  public sealed class InterBaseUniProvider
  {
    /// <summary>
    /// Both lists stay null until InitializeProvider creates them, and Finalization frees them.
    /// </summary>
    internal static TStringList IBCFunctions = default(TStringList);
    internal static TStringList IBCMacros = default(TStringList);
    static InterBaseUniProvider()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCServicesUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCConnectionPoolUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCScriptProcessorUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCParserUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCDataTypeMapUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniScript).TypeHandle);
      // Registered before InitializeProvider runs, so the exit procedure is already queued when
      // the provider is registered and the lists are built.
      Borland.Delphi.Units.System.AddExitProc(new _FinalizeHandler(Finalization));
      InitializeProvider();
    }
    public static void RegisterComponent()
    {
      // Passes an array of exactly one class reference, the provider's metaclass instance, under a
      // named component page.
      Borland.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new DelphiClassRef[(1)]{TInterBaseUniProvider.MetaClass.Instance});
    }
    public static void Finalization()
    {
      try
      {
        // Unregistering comes first, so the provider leaves the registry before its lists are
        // freed; the empty finally block lets any exception propagate.
        UniProvider.UniProviders.UnRegisterProvider(TInterBaseUniProvider.MetaClass.Instance);
        InterBaseUniProvider.IBCFunctions.Free();
        InterBaseUniProvider.IBCMacros.Free();
      }
      finally
      {
      }
    }
    public static void InitializeProvider()
    {
      // The same metaclass instance is passed to UnRegisterProvider in Finalization, so the two
      // calls pair up.
      UniProvider.UniProviders.RegisterProvider(TInterBaseUniProvider.MetaClass.Instance);
      // AddObject stores each name as the list string and the SQL text as its attached object.
      // Templates have one %s per argument: CONCAT's has two slots joined by ||, and SUBSTRING's
      // has three, in the order text, start, length.
      InterBaseUniProvider.IBCFunctions = new TStringList();
      InterBaseUniProvider.IBCFunctions.AddObject("USER", "USER");
      InterBaseUniProvider.IBCFunctions.AddObject("CHAR_LENGTH", "strlen(%s)");
      InterBaseUniProvider.IBCFunctions.AddObject("SUBSTRING", "substring(%s from %s for %s)");
      InterBaseUniProvider.IBCFunctions.AddObject("CONCAT", "%s || %s");
      InterBaseUniProvider.IBCFunctions.AddObject("CHAR", "ascii_char(%s)");
      InterBaseUniProvider.IBCFunctions.AddObject("TRIM", "TRIM(%s)");
      InterBaseUniProvider.IBCFunctions.AddObject("TRUNCATE", "TRUNCATE(%s)");
      InterBaseUniProvider.IBCFunctions.AddObject("CEILING", "CEILING(%s)");
      InterBaseUniProvider.IBCFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
      InterBaseUniProvider.IBCFunctions.AddObject("YEAR", "EXTRACT(YEAR FROM %s)");
      InterBaseUniProvider.IBCFunctions.AddObject("MONTH", "EXTRACT(MONTH FROM %s)");
      InterBaseUniProvider.IBCFunctions.AddObject("DAY", "EXTRACT(DAY FROM %s)");
      // The three double-underscore entries wrap a literal in a CAST to TIMESTAMP, DATE or TIME;
      // TODATE uses the same TIMESTAMP cast as the date-time literal.
      InterBaseUniProvider.IBCFunctions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS TIMESTAMP)");
      InterBaseUniProvider.IBCFunctions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
      InterBaseUniProvider.IBCFunctions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
      InterBaseUniProvider.IBCFunctions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
      InterBaseUniProvider.IBCFunctions.AddObject("TONUMBER", "CAST(%s AS DOUBLE PRECISION)");
      // TOCHAR casts to VARCHAR(24), so its result is at most 24 characters wide.
      InterBaseUniProvider.IBCFunctions.AddObject("TOCHAR", "CAST(%s AS VARCHAR(24))");
      // Macros map generic names to server text: DATETIME becomes TIMESTAMP and DOUBLE becomes
      // DOUBLE PRECISION, while VARCHAR maps to itself.
      InterBaseUniProvider.IBCMacros = new TStringList();
      InterBaseUniProvider.IBCMacros.AddObject("PROVIDER", "InterBase");
      InterBaseUniProvider.IBCMacros.AddObject("INTERBASE", "");
      InterBaseUniProvider.IBCMacros.AddObject("DATETIME", "TIMESTAMP");
      InterBaseUniProvider.IBCMacros.AddObject("DOUBLE", "DOUBLE PRECISION");
      InterBaseUniProvider.IBCMacros.AddObject("VARCHAR", "VARCHAR");
    }
    /// <summary>
    /// Declares private static fields for the connect dialog service and SQL formatter types; this
    /// class does not assign them.
    /// </summary>
    private static class InterBaseServiceHolder
    {
      private static TIBCConnectDialogService TIBCConnectDialogService;
      private static TIBCSqlFormatter TIBCSqlFormatter;
    }
  }
}
