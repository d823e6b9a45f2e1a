/*
 * Defines the factory for TOCIRecordSet, linked to the TCRRecordSet factory, which creates record
 * sets and classifies numeric data-type codes. IsBlobFieldType tests a fixed set of codes.
 * IsComplexFieldType tests its own set and then falls back to IsBlobFieldType, so every code
 * counted as blob is also counted as complex.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using System.Runtime.InteropServices;


namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraClasses")]
    public partial class TOCIRecordSet : TCRRecordSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class OCIRecordSetClass : Devart.Dac.TCRRecordSet.RecordSetClass
        {
            public static new OCIRecordSetClass Instance;

            public OCIRecordSetClass()
            {
                FInstanceTypeHandle = typeof(TOCIRecordSet).TypeHandle;
                FClassParent = Devart.Dac.TCRRecordSet.RecordSetClass.Instance;
            }

            static OCIRecordSetClass()
            {
                Instance = new Devart.Odac.TOCIRecordSet.OCIRecordSetClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOCIRecordSet)
                                                                                       .TypeHandle);
            }

            public override object CreateInstance()
            {
                object Result = new TOCIRecordSet();
                return Result;
            }

            public override bool IsBlobFieldType(ushort DataType)
            {
                bool Result;
                // True for 13, 14, 30, 102 through 105 inclusive, and 123; for example, 104 is a
                // blob code and 106 is not.
                if ((((DataType == 13) || (DataType == 14)) ||
                     ((DataType == 30) ||
                      ((DataType >= 102) && (DataType <= 105)))) ||
                    (DataType == 123))
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }

                return Result;
            }

            public override bool IsComplexFieldType(ushort DataType)
            {
                bool Result;
                // The range 109 to 113 is inclusive, so 111 matches here, while 114 does not and
                // goes on to the blob test.
                if ((DataType == 15) || (DataType == 16) || (DataType == 17) || (DataType == 18) ||
                    (DataType == 20) || (DataType == 23) || (DataType == 26) || (DataType == 32) ||
                    ((DataType >= 109) && (DataType <= 113)) ||
                    (DataType == 115) || (DataType == 116))
                {
                    Result = true;
                }
                else
                {
                    // Called through this, so an override of IsBlobFieldType also changes which
                    // codes count as complex; 13 reaches here and returns true, while 19 returns
                    // false.
                    Result = this.IsBlobFieldType(DataType);
                }

                return Result;
            }
        }
    }
}
