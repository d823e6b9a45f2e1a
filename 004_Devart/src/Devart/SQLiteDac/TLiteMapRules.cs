/*
 * Supplies SQLite data-type mapping rules. The nested metaclass LiteMapRulesClass creates
 * TLiteMapRules objects, hands out the SQLite converter manager held by LiteDataTypeMapUni, and
 * links itself to the general map-rules metaclass as its parent. Both static constructors force
 * the related types' static initialization to run before either type is used.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Devart.SQLiteDac.Units;
using Devart.SQLiteDac;
using System.Runtime.InteropServices;
using Devart.Dac;
namespace Devart.SQLiteDac {
  public class TLiteMapRules : TCRMapRules {
    static TLiteMapRules() {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.SQLiteDac.Units.LiteDataTypeMapUni).TypeHandle);
    }
    public TLiteMapRules() {
    }
    [ComVisible(false)][CLSCompliant(false)]
    public class LiteMapRulesClass : TCRMapRules.MapRulesClass {
      public override TConverterManager GetConverterManager() {
        // The converter manager is read from LiteDataTypeMapUni on every call rather than being
        // cached in this class.
        TConverterManager Result = Devart.SQLiteDac.Units.LiteDataTypeMapUni.LiteConverterManager;
        return Result;
      }
      public override object CreateInstance() {
        object Result = new TLiteMapRules();
        return Result;
      }
      public LiteMapRulesClass() {
        FInstanceTypeHandle = typeof (TLiteMapRules).TypeHandle;
        FClassParent = TCRMapRules.MapRulesClass.Instance;
      }
      static public readonly LiteMapRulesClass Instance = new LiteMapRulesClass();
      static LiteMapRulesClass() {
        RuntimeHelpers.RunClassConstructor(typeof (TLiteMapRules).TypeHandle);
      }
    }
  }
}
