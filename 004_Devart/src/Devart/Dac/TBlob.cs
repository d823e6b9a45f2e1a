/*
 * Supplies TBlob's class reference under TSharedObject's. Its single Instance records TBlob's type
 * handle, links to TSharedObjectClass.Instance as parent, and builds blobs through a factory that
 * takes the Unicode flag.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Data;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.MemData")]
    public partial class TBlob : TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TBlobClass : TSharedObject.TSharedObjectClass
        {
            public static new TBlobClass Instance;

            static TBlobClass()
            {
                Instance = new TBlobClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBlob).TypeHandle);
            }

            public TBlobClass()
            {
                FInstanceTypeHandle = typeof(TBlob).TypeHandle;
                FClassParent = TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// The flag goes straight to TBlob's constructor; the parameter's metadata records
            /// false as its default.
            /// </summary>
            public override object CreateInstance([DefaultParameterValue(false)] bool IsUnicode)
            {
                object result;
                result = new TBlob(IsUnicode);
                return result;
            }
        }
    }
}
