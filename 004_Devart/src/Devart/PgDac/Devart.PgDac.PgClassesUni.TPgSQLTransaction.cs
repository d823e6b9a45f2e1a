/*
 * Creates the shared class-reference for TPgSQLTransaction, chained to the base transaction
 * reference as its parent, and builds a new transaction on each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLTransaction : Devart.Dac.TCRTransaction
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TransactionFactory : Devart.Dac.TCRTransaction.TransactionClass
        {
            public static new TransactionFactory Instance;

            public TransactionFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLTransaction).TypeHandle;
                // Accessing the base Instance runs that class's static constructor first if it has
                // not yet run, so the parent is in place.
                FClassParent = Devart.Dac.TCRTransaction.TransactionClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgSQLTransaction's static constructor
            /// runs.
            /// </summary>
            static TransactionFactory()
            {
                Instance = new TPgSQLTransaction.TransactionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLTransaction).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Uses the parameterless constructor; each call gives a distinct object.
                result = new TPgSQLTransaction();
                return result;
            }
        }
    }
}
