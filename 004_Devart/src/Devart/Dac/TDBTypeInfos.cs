/*
 * Holds the class reference for TDBTypeInfos. Its single Instance stores the collection's type
 * handle, sets no parent, and makes new TDBTypeInfos objects from the parameterless constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRDataTypeMap")]
    public partial class TDBTypeInfos : IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TDBTypeInfosClass : Borland.Delphi.DelphiClassRef
        {
            public static TDBTypeInfosClass Instance;

            public TDBTypeInfosClass()
            {
                FInstanceTypeHandle = typeof(TDBTypeInfos).TypeHandle;
            }

            /// <summary>
            /// Text order does not matter: this runs on first use of the class, and its own new
            /// call is what invokes the instance constructor above.
            /// </summary>
            static TDBTypeInfosClass()
            {
                Instance = new TDBTypeInfosClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBTypeInfos).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object result;
                result = new TDBTypeInfos();
                return result;
            }
        }
    }
}
