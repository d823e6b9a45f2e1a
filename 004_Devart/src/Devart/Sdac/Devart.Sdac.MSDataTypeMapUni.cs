/*
 * Defines SQL Server data type mapping rules that plug the unit's MSConverterManager into the
 * shared mapping-rule base. The nested bic class acts as a class reference. Its static constructor
 * stores a shared instance in fjz, GetConverterManager returns the shared manager, and the
 * creation override builds new TMSMapRules objects.
 */
namespace Devart.Sdac
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Sdac;
    using Devart.Dac.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [TUnitName("Devart.Sdac.MSDataTypeMapUni")]    
    public class TMSMapRules : TCRMapRules
    {
    static TMSMapRules()
    {
      // Ensures the MSDataTypeMapUni unit's static constructor runs before this class is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSDataTypeMapUni).TypeHandle);
    }

    public TMSMapRules()
      {
      }

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new class bic : Devart.Dac.TCRMapRules.avh
    {
      public bic()
        : base()
      {
        FInstanceTypeHandle = typeof(Devart.Sdac.TMSMapRules).TypeHandle;
        FClassParent = Devart.Dac.TCRMapRules.avh.exd;
      }

      static bic()
      {
        fjz = new Devart.Sdac.TMSMapRules.bic();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.TMSMapRules).TypeHandle);
      }
        public override TConverterManager GetConverterManager()
      {
            // Every call returns the same shared manager instead of creating one.
            TConverterManager result = Devart.Sdac.Units.MSDataTypeMapUni.MSConverterManager;
            return result;
        }

      public override object __n44d8890f883820620ec58307()
        {
          object result;

          result = new Devart.Sdac.TMSMapRules();
          return result;
        }
      }
    }
}
