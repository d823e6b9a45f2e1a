/*
 * Provides the data-type mapping rules class and a factory that creates it and hands out the
 * shared converter manager. Touching the factory's static Instance builds the factory first. It
 * then forces the rules class's static constructor, which forces the mapping unit's class
 * constructor, so unit-level state is set up before any rules object exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.AccessDac.Units;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.AccessDac
{
  [TUnitName("Devart.AccessDac.AccessDataTypeMapUni")]
  public partial class TAccessMapRules : Devart.Dac.TCRMapRules
  {
    static TAccessMapRules()
    {
      // Runs the mapping unit's class constructor up front so its static members, such as
      // AccessConverterManager, are initialized before a rules instance is used.
      RuntimeHelpers.RunClassConstructor(typeof(global::Devart.AccessDac.Units.AccessDataTypeMapUni).TypeHandle);
    }

    public TAccessMapRules()
      : base()
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class AccessMapRulesFactory : Devart.Dac.TCRMapRules.MapRulesClass
    {
      /// <summary>
      /// Hides the inherited Instance, so MapRulesClass.Instance in the constructor below still
      /// names the base factory and can serve as this factory's parent.
      /// </summary>
      public static new AccessMapRulesFactory Instance;

      public AccessMapRulesFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TAccessMapRules).TypeHandle;
        FClassParent = Devart.Dac.TCRMapRules.MapRulesClass.Instance;
      }

      static AccessMapRulesFactory()
      {
        Instance = new TAccessMapRules.AccessMapRulesFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TAccessMapRules).TypeHandle);
      }

      public override TConverterManager GetConverterManager()
      {
        return global::Devart.AccessDac.Units.AccessDataTypeMapUni.AccessConverterManager;
      }

      public override object CreateInstance()
      {
        return new TAccessMapRules();
      }
    }
  }
}
