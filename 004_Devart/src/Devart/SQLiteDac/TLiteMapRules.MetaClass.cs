/*
 * Binds the SQLite map rules to their converter manager: the nested metaclass records the rule
 * type and its parent metaclass, creates new rule objects on request, and hands out the converter
 * manager held by LiteDataTypeMapUni. Static constructors force that unit's initialization before
 * either class is used.
 */
namespace Devart.SQLiteDac
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using Devart.Dac;

  public partial class TLiteMapRules : TCRMapRules
  {
    static TLiteMapRules()
    {
      // Forces LiteDataTypeMapUni's static initialization to run before this class is used.
      RuntimeHelpers.RunClassConstructor(typeof(Units.LiteDataTypeMapUni).TypeHandle);
    }

    public TLiteMapRules()
    {
    }

    #region Nested Types

    [ComVisible(false)]
    [global::System.CLSCompliant(false)]
    public partial class MetaClass : TCRMapRules.MetaClass
    {
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TLiteMapRules).TypeHandle;
        FClassParent = TCRMapRules.MetaClass.Instance;
      }

      static MetaClass()
      {
        // Instance is assigned before the outer class's static constructor is forced to run, so
        // code reached from that constructor already finds it set.
        Instance = new TLiteMapRules.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TLiteMapRules).TypeHandle);
      }

      public override TConverterManager GetConverterManager()
      {
        TConverterManager Result = null;
        
        // Reads the unit-level LiteConverterManager field rather than building a manager per rule
        // object.
        Result = Units.LiteDataTypeMapUni.LiteConverterManager;
        
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TLiteMapRules();
        
        return Result;
      }
    }
    
    #endregion
  }
}
