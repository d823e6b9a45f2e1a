/*
 * Holds the class reference for TSharedObject. Its single Instance records the type handle, has no
 * parent, and serves as the parent of the TBlob, TCRBlobData and TCRCursor references.
 */
using System;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.MemData")]
    public partial class TSharedObject : IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TSharedObjectClass : Borland.Delphi.DelphiClassRef
        {
            public static TSharedObjectClass Instance;

            static TSharedObjectClass()
            {
                Instance = new TSharedObjectClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSharedObject).TypeHandle);
            }

            public TSharedObjectClass()
            {
                FInstanceTypeHandle = typeof(TSharedObject).TypeHandle;
            }

            /// <summary>
            /// Virtual, so subclass references can replace it; TCRBlobDataClass overrides it to
            /// return its own type.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TSharedObject();
                return result;
            }
        }
    }
}
