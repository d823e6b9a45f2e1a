/*
 * Supplies the class reference for the abstract TMessagePacker. Its single Instance records the
 * type handle, sets no parent, and is the parent that TSocketMessagePackerClass chains to.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public abstract partial class TMessagePacker
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class MessagePackerClassRef : Borland.Delphi.DelphiClassRef
        {
            public static MessagePackerClassRef Instance;

            static MessagePackerClassRef()
            {
                Instance = new MessagePackerClassRef();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessagePacker).TypeHandle);
            }

            public MessagePackerClassRef()
            {
                FInstanceTypeHandle = typeof(TMessagePacker).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // TMessagePacker is abstract, so new is not allowed here; reflection is used
                // instead and accepts non-public constructors. TSocketMessagePackerClass overrides
                // this to return a concrete packer.
                result = Activator.CreateInstance(typeof(TMessagePacker), true);
                return result;
            }
        }
    }
}
