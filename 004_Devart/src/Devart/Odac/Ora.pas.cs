/*
 * Class references for the Oracle utilities and the BFile stream. Each keeps its shared reference
 * in a static Instance field declared new, which hides any Instance of its base instead of
 * replacing it. The static constructor fills that field before running the described type's static
 * constructor.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Odac {

  [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
  public partial class TOraUtils {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class OraUtilsClass : Borland.Delphi.DelphiClassRef {
        public static new OraUtilsClass Instance;
      public OraUtilsClass() {
        FInstanceTypeHandle = typeof(TOraUtils).TypeHandle;
      }

      static OraUtilsClass() {
        Instance = new TOraUtils.OraUtilsClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraUtils).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TOraUtils();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.Ora")]
  public partial class TBFileStream : TBlobStream {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class BFileStreamClass : TBlobStream.BlobStreamFactory {
        public static new BFileStreamClass Instance;
      public BFileStreamClass() {
        FInstanceTypeHandle = typeof(TBFileStream).TypeHandle;
        // The shared blob stream reference becomes the parent of this one.
        FClassParent = TBlobStream.BlobStreamFactory.Instance;
      }

      static BFileStreamClass() {
        Instance = new TBFileStream.BFileStreamClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBFileStream).TypeHandle);
      }

      /// <summary>
      /// Overrides the blob stream reference's CreateInstance, so building through this reference
      /// with a blob field and a mode gives a BFile stream.
      /// </summary>
      public override object CreateInstance(TBlobField Field, TBlobStreamMode Mode) {
        object Result = new TBFileStream(Field, Mode);
        return Result;
      }
    }
  }
}
