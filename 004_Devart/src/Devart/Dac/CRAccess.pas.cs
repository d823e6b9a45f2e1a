/*
 * Gives the loader, its column and its column list one class-reference object each, through which
 * other code creates instances and looks up related classes without naming the concrete type. Each
 * reference records the handle of the type it stands for in its constructor. Its static
 * constructor builds a shared instance and then makes the described type's static constructor run.
 * The loader's reference also hands out the references of its column class and of the base record
 * set, and the column list's reference names the list base reference as its parent.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Dac {

  [Borland.Delphi.TUnitName("Devart.Dac.CRAccess")]
  public partial class TCRLoader : System.IDisposable {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CRLoaderClass : Borland.Delphi.DelphiClassRef {
      /// <summary>
      /// The handle ties this reference to TCRLoader, the same type CreateInstance below builds.
      /// </summary>
      public CRLoaderClass() {
        FInstanceTypeHandle = typeof(TCRLoader).TypeHandle;
      }

      /// <summary>
      /// Runs once, on first use of this reference type: the shared reference goes into _instance
      /// first, then RunClassConstructor runs the loader's static constructor if it has not run
      /// yet.
      /// </summary>
      static CRLoaderClass() {
        _instance = new TCRLoader.CRLoaderClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRLoader).TypeHandle);
      }

      /// <summary>
      /// Gives the shared reference of the base record set; being virtual, a descendant reference
      /// can return its own record set class here.
      /// </summary>
      protected internal virtual TCRRecordSet.RecordSetClass GetRecordSetClass() {
        Borland.Delphi.Units.System.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CRAccess.pas", 5251);
        TCRRecordSet.RecordSetClass Result = TCRRecordSet.RecordSetClass._instance;
        return Result;
      }

      public virtual object CreateInstance() {
        object Result = new TCRLoader();
        return Result;
      }

      /// <summary>
      /// Code that needs the loader's column type asks here, so a descendant reference can
      /// substitute its own column class.
      /// </summary>
      public virtual TCRLoaderColumn.CRLoaderColumnClass GetColumnClass() {
        TCRLoaderColumn.CRLoaderColumnClass Result = TCRLoaderColumn.CRLoaderColumnClass._instance;
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Dac.CRAccess")]
  public partial class TCRLoaderColumn {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CRLoaderColumnClass : Borland.Delphi.DelphiClassRef {
      public CRLoaderColumnClass() {
        FInstanceTypeHandle = typeof(TCRLoaderColumn).TypeHandle;
      }

      static CRLoaderColumnClass() {
        _instance = new TCRLoaderColumn.CRLoaderColumnClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRLoaderColumn).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TCRLoaderColumn();
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Dac.CRAccess")]
  public partial class TCRLoaderColumns : TList {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class CRLoaderColumnsClass : TList.ListFactoryBase {
      public CRLoaderColumnsClass() {
        FInstanceTypeHandle = typeof(TCRLoaderColumns).TypeHandle;
        // The parent link is the shared base list reference as it stands when this reference is
        // constructed.
        FClassParent = TList.ListFactoryBase._instance;
      }

      static CRLoaderColumnsClass() {
        _instance = new TCRLoaderColumns.CRLoaderColumnsClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRLoaderColumns).TypeHandle);
      }

      public override object CreateInstance() {
        object Result = new TCRLoaderColumns();
        return Result;
      }
    }
  }
}
