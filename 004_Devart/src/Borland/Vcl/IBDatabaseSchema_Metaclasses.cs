/*
 * Supplies IBDatabaseSchema's class reference as a subclass of TIBSchema's. Its single Instance
 * points to TIBSchemaClass.Instance as its parent and builds schemas bound to a given TIBDatabase.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
    internal partial class IBDatabaseSchema : TIBSchema, IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        protected internal class IBDatabaseSchemaClass : TIBSchema.TIBSchemaClass
        {
            /// <summary>
            /// Hides the inherited Instance, so code naming this class gets the IBDatabaseSchema
            /// reference rather than the TIBSchema one.
            /// </summary>
            public static new IBDatabaseSchemaClass Instance;

            static IBDatabaseSchemaClass()
            {
                Instance = new IBDatabaseSchemaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBDatabaseSchema).TypeHandle);
            }

            public IBDatabaseSchemaClass()
            {
                FInstanceTypeHandle = typeof(IBDatabaseSchema).TypeHandle;
                // Reading TIBSchemaClass.Instance runs that class's static constructor first, so
                // the parent singleton exists before it is linked here.
                FClassParent = TIBSchema.TIBSchemaClass.Instance;
            }

            public virtual object CreateInstance(TIBDatabase ADatabase)
            {
                object result;
                result = new IBDatabaseSchema(ADatabase);
                return result;
            }
        }
    }
}
