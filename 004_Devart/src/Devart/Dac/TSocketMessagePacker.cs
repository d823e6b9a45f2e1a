/*
 * Provides the class reference for TSocketMessagePacker, the concrete packer under TMessagePacker.
 * Its single Instance chains to MessagePackerClassRef.Instance and overrides the parameterless
 * factory.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TSocketMessagePacker : TMessagePacker, IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TSocketMessagePackerClass : TMessagePacker.MessagePackerClassRef
        {
            public static new TSocketMessagePackerClass Instance;

            static TSocketMessagePackerClass()
            {
                Instance = new TSocketMessagePackerClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSocketMessagePacker).TypeHandle);
            }

            public TSocketMessagePackerClass()
            {
                FInstanceTypeHandle = typeof(TSocketMessagePacker).TypeHandle;
                FClassParent = TMessagePacker.MessagePackerClassRef.Instance;
            }

            /// <summary>
            /// The base factory goes through reflection on an abstract type, but this override uses
            /// new on the concrete class. A MessagePackerClassRef variable holding this Instance
            /// therefore yields a TSocketMessagePacker.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new TSocketMessagePacker();
                return result;
            }
        }
    }
}
