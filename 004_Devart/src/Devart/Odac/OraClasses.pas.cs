/*
 * Class references for the Oracle class utilities and the OCI metadata reader. Each holds its
 * shared reference in its own static Instance field, which hides the base's field. Its static
 * constructor fills that field and then runs the described type's static constructor. The metadata
 * reference names the base metadata reference's Prototype as its parent and overrides
 * CreateInstance to build the OCI metadata object.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Odac {

  [Borland.Delphi.TUnitName("Devart.Odac.OraClasses")]
  public partial class TOraClassesUtils {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraClassesUtilsClass : Borland.Delphi.DelphiClassRef {
        public static new OraClassesUtilsClass Instance;
      public OraClassesUtilsClass() {
        FInstanceTypeHandle = typeof(TOraClassesUtils).TypeHandle;
      }

      static OraClassesUtilsClass() {
        Instance = new TOraClassesUtils.OraClassesUtilsClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraClassesUtils).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TOraClassesUtils();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.OraClasses")]
  public partial class TOCIMetaData : TCRMetaData {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OciMetaDataClass : TCRMetaData.MetaDataFactory {
        public static new OciMetaDataClass Instance;
      public OciMetaDataClass() {
        FInstanceTypeHandle = typeof(TOCIMetaData).TypeHandle;
        FClassParent = TCRMetaData.MetaDataFactory.Prototype;
      }

      static OciMetaDataClass() {
        Instance = new TOCIMetaData.OciMetaDataClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOCIMetaData).TypeHandle);
      }

      /// <summary>
      /// Takes no arguments, like the base override, so code that holds only a base metadata
      /// reference can build the OCI variant through it.
      /// </summary>
      public override object CreateInstance() {
        object Result = new TOCIMetaData();
        return Result;
      }
    }
  }
}
