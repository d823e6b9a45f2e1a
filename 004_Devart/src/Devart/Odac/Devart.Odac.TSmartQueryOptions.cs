/*
 * Options for a smart query dataset: the constructor turns on extended field info and read-only
 * fields, both settings are republished as browsable, and a nested factory singleton builds
 * instances for an owner dataset while linking back to the base options factory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Devart;
using Devart.Dac;
namespace Devart.Odac
{
  #region Class TSmartQueryOptions

  [TUnitName("Devart.Odac.OraSmart")]
  public class TSmartQueryOptions : TOraDataSetOptions
  {
    static TSmartQueryOptions()
    {
      // Makes the OraSmart unit's static constructor run before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
    }

    public TSmartQueryOptions(TCustomDADataSet Owner) :
        base(Owner)
    {
      // Both flags start enabled on every new options object.
      ExtendedFieldsInfo = true;
      SetFieldsReadOnly = true;
    }

    // Published fields -------------------------------------------
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool SetFieldsReadOnly
    {
      // Reads and writes the base storage; hiding with new only lets these attributes apply.
      get { return base.SetFieldsReadOnly; }
      set { base.SetFieldsReadOnly = value; }
    }
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool ExtendedFieldsInfo
    {
      get { return base.ExtendedFieldsInfo; }
      set { base.ExtendedFieldsInfo = value; }
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class SmartQueryOptionsFactory : TOraDataSetOptions.OraDataSetOptionsClass
    {
      public static new SmartQueryOptionsFactory Instance;

      static SmartQueryOptionsFactory()
      {
        // The singleton is assigned before TSmartQueryOptions' static constructor is forced.
        Instance = new TSmartQueryOptions.SmartQueryOptionsFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TSmartQueryOptions).TypeHandle);
      }

      public SmartQueryOptionsFactory()
      {
        FInstanceTypeHandle = typeof(TSmartQueryOptions).TypeHandle;
        // Links this factory to the base options factory singleton as its parent.
        FClassParent = TOraDataSetOptions.OraDataSetOptionsClass.Instance;
      }

      public override object CreateInstance(TCustomDADataSet Owner)
      {
        // Each call returns a new options object bound to Owner.
        return new TSmartQueryOptions(Owner);
      }
    }
  }

  #endregion
}
