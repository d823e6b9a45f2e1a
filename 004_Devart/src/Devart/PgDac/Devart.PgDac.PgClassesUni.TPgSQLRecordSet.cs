/*
 * Provides the shared class-reference for TPgSQLRecordSet, which builds record sets and classifies
 * numeric field type codes. IsBlobFieldType adds code 108 to the blob types that MemData accepts.
 * IsComplexFieldType marks two fixed codes and two code ranges as complex and defers to the base
 * rule for every other code. The two tests overlap, so 108 counts both as blob and as complex.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLRecordSet : Devart.Dac.TCRRecordSet
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class PgSQLRecordSetClass : Devart.Dac.TCRRecordSet.RecordSetClass
        {
            public static new PgSQLRecordSetClass Instance;

            public PgSQLRecordSetClass()
            {
                FInstanceTypeHandle = typeof(TPgSQLRecordSet).TypeHandle;
                FClassParent = Devart.Dac.TCRRecordSet.RecordSetClass.Instance;
            }

            /// <summary>
            /// Instance is set before TPgSQLRecordSet's static constructor runs.
            /// </summary>
            static PgSQLRecordSetClass()
            {
                Instance = new TPgSQLRecordSet.PgSQLRecordSetClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLRecordSet).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgSQLRecordSet();
                return result;
            }

            public virtual bool IsBlobFieldType(ushort DataType)
            {
                bool result = default(bool);
                int isBlob;
                // The value is a blob only when it is 108 or MemData accepts it. For 108 the first
                // test fails, so MemData is not consulted, isBlob becomes 1 and true is returned.
                if (DataType != 108 && !(Devart.Dac.Units.MemData.IsBlobFieldType(DataType)))
                {
                    isBlob = 0;
                }
                else
                {
                    isBlob = 1;
                }
                result = (isBlob != 0);
                return result;
            }

            public override bool IsComplexFieldType(ushort DataType)
            {
                bool result = default(bool);
                switch (DataType)
                {
                    // Codes 15 and 32 are complex outright and never reach the range test or the
                    // base check.
                    case 15:
                    case 32:
                        result = true;
                        break;
                    default:
                        // Both ranges are inclusive and skip 114. For 110 the first range matches
                        // and true is returned, while 114 fails both ranges and goes to the base
                        // check.
                        if ((DataType >= 108 && DataType <= 113) || (DataType >= 115 && DataType <= 120))
                        {
                            result = true;
                        }
                        else
                        {
                            result = base.IsComplexFieldType(DataType);
                        }
                        break;
                }
                return result;
            }
        }
    }
}
