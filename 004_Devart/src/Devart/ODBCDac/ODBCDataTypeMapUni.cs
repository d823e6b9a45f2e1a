/*
 * Provides ODBC type-mapping rules and field descriptors. The TODBCMapRules class reference bpt
 * hands out the converter manager held by the ODBCDataTypeMapUni unit and builds new rule objects.
 * TODBCFieldDesc recomputes its IsConverted flag every time its data type is set, by asking
 * TODBCRecordSet about the type. Each nested class reference stores a singleton in its static
 * constructor and then forces the outer type's static setup.
 */
namespace Devart.ODBCDac
{
  using System.ComponentModel;
  using Borland.Delphi;
  using Devart.Dac;

  [TUnitNameAttribute("Devart.ODBCDac.ODBCDataTypeMapUni")]    
  public class TODBCMapRules: Devart.Dac.TCRMapRules
  {
    [System.Runtime.InteropServices.ComVisible(false)]      
    [System.CLSCompliant(false)]       
    public class bpt: Devart.Dac.TCRMapRules.avh
    {
      public bpt()
        : base()
      {
        this.FInstanceTypeHandle = typeof(TODBCMapRules).TypeHandle;
        this.FClassParent = Devart.Dac.TCRMapRules.avh.exd;
      }
      static bpt()
      {
        // The singleton is stored before the outer static constructor runs, so the reference
        // exists while the type initializes.
        frr = new bpt();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCMapRules).TypeHandle);
      }

      /// <summary>
      /// Returns the unit-level ODBCConverterManager rather than a new instance, so all ODBC map
      /// rules share one manager.
      /// </summary>
      public override TConverterManager GetConverterManager()
      {
        TConverterManager Result;
        Result = Devart.ODBCDac.Units.ODBCDataTypeMapUni.ODBCConverterManager;
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result;
        Result = new TODBCMapRules();
        return Result;
      }

    }

    static TODBCMapRules()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCDataTypeMapUni).TypeHandle);
    }


    public TODBCMapRules()
      : base()
    {
    }
  }

  [TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]    
  public class TODBCFieldDesc: Devart.Dac.TCRFieldDesc
  {
    protected internal override void SetDataType(System.UInt16 Value)
    {
      // The base setter runs first so the stored type is updated; the flag is then derived from
      // the same Value, using the record set class reference TODBCRecordSet.bpp.frn.
      base.SetDataType(Value);
      FIsConverted = TODBCRecordSet.IsConvertedFieldType(TODBCRecordSet.bpp.frn, Value);
    }

    [System.ComponentModel.Browsable(false)]       
    public bool IsConverted
        {
      // This property is read-only; it changes only when SetDataType is called.
      get
      {
        return FIsConverted;
      }
    }

    [System.Runtime.InteropServices.ComVisible(false)]      
    [System.CLSCompliant(false)]       
    public class bpy: Devart.Dac.TCRFieldDesc.ayb
    {
      public bpy()
        : base()
      {
        this.FInstanceTypeHandle = typeof(TODBCFieldDesc).TypeHandle;
        this.FClassParent = Devart.Dac.TCRFieldDesc.ayb.ezx;
      }
      static bpy()
      {
        frw = new bpy();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCFieldDesc).TypeHandle);
      }

      /// <summary>
      /// Factory used through the class reference: it builds a descriptor bound to the given record
      /// set class.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Devart.Dac.TData.awm RecordSetClass)
      {
        object Result;
        Result = new TODBCFieldDesc(RecordSetClass);
        return Result;
      }

    }

    static TODBCFieldDesc()
    {
      // Forces the ODBCClassesUni unit's static setup before the descriptor is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    }


    public TODBCFieldDesc(Devart.Dac.TData.awm RecordSetClass)
      : base(RecordSetClass)
    {
    }
  }
}
