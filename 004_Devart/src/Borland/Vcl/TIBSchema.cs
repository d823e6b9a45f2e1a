/*
 * Defines the abstract TIBSchema root type and its class reference. The reference's single
 * Instance records TIBSchema's type handle and sets no parent, so it heads the chain that
 * IBDatabaseSchemaClass links into.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.IBDatabase")]
    public abstract class TIBSchema
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TIBSchemaClass : DelphiClassRef
        {
            public static TIBSchemaClass Instance;

            static TIBSchemaClass()
            {
                Instance = new TIBSchemaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBSchema).TypeHandle);
            }

            public TIBSchemaClass()
            {
                FInstanceTypeHandle = typeof(TIBSchema).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // TIBSchema is abstract, so new cannot be written here. The call goes through
                // reflection instead, with nonPublic set to true so that non-public parameterless
                // constructors are also considered.
                result = Activator.CreateInstance(typeof(TIBSchema), true);
                return result;
            }
        }
    }
}
