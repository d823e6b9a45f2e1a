/*
 * Declares the abstract TMessageUnPacker and its class reference. The reference's single Instance
 * records the type handle, has no parent set, and offers a parameterless factory.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public abstract class TMessageUnPacker
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TMessageUnPackerClass : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Assigned once in the static constructor and shared by all callers.
            /// </summary>
            public static TMessageUnPackerClass Instance;

            static TMessageUnPackerClass()
            {
                Instance = new TMessageUnPackerClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessageUnPacker).TypeHandle);
            }

            public TMessageUnPackerClass()
            {
                FInstanceTypeHandle = typeof(TMessageUnPacker).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // The abstract type rules out new, so Activator is called with nonPublic set to
                // true, which lets non-public parameterless constructors be considered.
                result = Activator.CreateInstance(typeof(TMessageUnPacker), true);
                return result;
            }
        }
    }
}
