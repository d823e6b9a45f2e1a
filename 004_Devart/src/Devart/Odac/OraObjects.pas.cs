/*
 * Class references for the table data and reference data types, each linked to the shared
 * reference of its base data class. Besides building its type, each answers field-type questions
 * by asking the OCI record set's shared reference. The table data reference forwards both the blob
 * and the complex type checks, while the reference data reference forwards only the complex one,
 * so its blob check is whatever its base gives.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Odac {

  [Borland.Delphi.TUnitName("Devart.Odac.OraObjects")]
  public partial class TTableData : TMemData {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class BlobTypeChecker : TMemData.MemDataFactory {
      public static new BlobTypeChecker Instance;
      public BlobTypeChecker() {
        FInstanceTypeHandle = typeof(TTableData).TypeHandle;
        FClassParent = TMemData.MemDataFactory.Instance;
      }

      static BlobTypeChecker() {
        Instance = new TTableData.BlobTypeChecker();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTableData).TypeHandle);
      }

      public override object CreateInstance() {
        object Result = new TTableData();
        return Result;
      }

      public override bool IsBlobFieldType(ushort DataType) {
        // The answer for a DataType is exactly the OCI record set's answer, so table data and
        // record sets classify types the same way.
        bool Result = TOCIRecordSet.OCIRecordSetClass.Instance.IsBlobFieldType(DataType);
        return Result;
      }

      public override bool IsComplexFieldType(ushort DataType) {
        bool Result = TOCIRecordSet.OCIRecordSetClass.Instance.IsComplexFieldType(DataType);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.OraObjects")]
  public partial class TRefData : TData {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class RefBlobTypeChecker : TData.MetaClass {
      public static new RefBlobTypeChecker Instance;
      public RefBlobTypeChecker() {
        FInstanceTypeHandle = typeof(TRefData).TypeHandle;
        FClassParent = TData.MetaClass.Instance;
      }

      static RefBlobTypeChecker() {
        Instance = new TRefData.RefBlobTypeChecker();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRefData).TypeHandle);
      }

      public override object CreateInstance() {
        object Result = new TRefData();
        return Result;
      }

      /// <summary>
      /// Only the complex check is forwarded here; IsBlobFieldType is left to TData.MetaClass.
      /// </summary>
      public override bool IsComplexFieldType(ushort DataType) {
        bool Result = TOCIRecordSet.OCIRecordSetClass.Instance.IsComplexFieldType(DataType);
        return Result;
      }
    }
  }
}
