/*
 * Gives TMethodDesc a DelphiClassRef factory that keeps its singleton in its own static Instance
 * field, hiding any inherited Instance, and has no parent link.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using System.Runtime.InteropServices;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraClasses")]
    public partial class TMethodDesc
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class MethodDescFactory : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Typed as MethodDescFactory and set only by the static constructor, before the static
            /// constructor of TMethodDesc is forced.
            /// </summary>
            public static new MethodDescFactory Instance;
            public MethodDescFactory()
            {
                FInstanceTypeHandle = typeof(TMethodDesc).TypeHandle;
            }

            static MethodDescFactory()
            {
                Instance = new Devart.Odac.TMethodDesc.MethodDescFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TMethodDesc)
                                                                                       .TypeHandle);
            }

            /// <summary>
            /// Returns a new TMethodDesc on each call.
            /// </summary>
            public virtual object CreateInstance()
            {
                object Result = new TMethodDesc();
                return Result;
            }
        }
    }
}
