/*
 * Gives Holder a class-reference object: one shared HolderClass records Holder's runtime type
 * handle and creates Holder objects through a virtual factory method, so callers can make
 * instances from the reference without naming the type.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
    internal partial class Holder
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        protected internal class HolderClass : DelphiClassRef
        {
            public static HolderClass Instance;

            static HolderClass()
            {
                Instance = new HolderClass();
                // Runs Holder's own static constructor, if it has one that has not yet run, as
                // soon as this reference is first touched.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Holder).TypeHandle);
            }

            public HolderClass()
            {
                FInstanceTypeHandle = typeof(Holder).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                result = new Holder();
                return result;
            }
        }
    }
}
