/*
 * Gives TCRBlobData a class reference derived from TSharedObject's. Its one Instance stores
 * TCRBlobData's type handle, links to TSharedObjectClass.Instance as its parent, and overrides the
 * parameterless factory.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Data;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.MemData")]
    public partial class TCRBlobData : TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class CRBlobDataClass : TSharedObject.TSharedObjectClass
        {
            public static new CRBlobDataClass Instance;

            static CRBlobDataClass()
            {
                Instance = new CRBlobDataClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRBlobData).TypeHandle);
            }

            public CRBlobDataClass()
            {
                FInstanceTypeHandle = typeof(TCRBlobData).TypeHandle;
                FClassParent = TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Because this is an override, a TSharedObjectClass reference that holds this Instance
            /// creates a TCRBlobData, not a plain TSharedObject.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new TCRBlobData();
                return result;
            }
        }
    }
}
