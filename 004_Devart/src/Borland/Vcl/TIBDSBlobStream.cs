/*
 * Provides TIBDSBlobStream's class reference under the TStream reference type
 * __n1c0dd6dac780f440f92f6aac. Its single Instance records the stream's type handle and links to
 * the parent object held in that type's __nb235c1e93c71e7796b98d39c field. It creates streams over
 * a field and an underlying blob stream.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.IBCustomDataSet")]
    public partial class TIBDSBlobStream : TStream, IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TIBDSBlobStreamClass : TStream.__n1c0dd6dac780f440f92f6aac
        {
            public static TIBDSBlobStreamClass Instance;

            static TIBDSBlobStreamClass()
            {
                Instance = new TIBDSBlobStreamClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBDSBlobStream).TypeHandle);
            }

            public TIBDSBlobStreamClass()
            {
                FInstanceTypeHandle = typeof(TIBDSBlobStream).TypeHandle;
                FClassParent = TStream.__n1c0dd6dac780f440f92f6aac.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Passes the field, the wrapped TIBBlobStream and the open mode straight to the
            /// constructor; nothing is checked here.
            /// </summary>
            public virtual object CreateInstance(TField AField, TIBBlobStream ABlobStream, TBlobStreamMode Mode)
            {
                object result;
                result = new TIBDSBlobStream(AField, ABlobStream, Mode);
                return result;
            }
        }
    }
}
