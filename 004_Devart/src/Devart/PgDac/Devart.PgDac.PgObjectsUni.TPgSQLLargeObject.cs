/*
 * Holds the shared class-reference for TPgSQLLargeObject, chained to the compressed-blob
 * reference, and builds each large object for a given TPgSQLConnection.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgSQLLargeObject : Devart.Dac.TCompressedBlob
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class LargeObjectFactory : Devart.Dac.TCompressedBlob.CompressedBlobFactory
        {
            public static new LargeObjectFactory Instance;

            public LargeObjectFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLLargeObject).TypeHandle;
                FClassParent = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgSQLLargeObject's static constructor is forced, so
            /// that constructor can already read it.
            /// </summary>
            static LargeObjectFactory()
            {
                Instance = new TPgSQLLargeObject.LargeObjectFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLargeObject).TypeHandle);
            }

            public virtual object CreateInstance(TPgSQLConnection Connection)
            {
                object result = default(object);
                // The connection is handed to the constructor unchanged; each call returns a new
                // object.
                result = new TPgSQLLargeObject(Connection);
                return result;
            }
        }
    }
}
