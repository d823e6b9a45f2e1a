/*
 * Declares the PostgreSQL server enumerator and the metaclass object that creates it with no
 * arguments. The metaclass's parent is the base enumerator factory's Prototype, which is read
 * while the static constructor builds Instance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TPgServerEnumerator : Devart.Dac.TCRServerEnumerator
    {

        #region Class TPgServerEnumerator

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ServerEnumeratorMeta : Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory
        {
            public static new ServerEnumeratorMeta Instance;

            public ServerEnumeratorMeta()
            {
                FInstanceTypeHandle = typeof(TPgServerEnumerator).TypeHandle;
                FClassParent = Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
            }
            static ServerEnumeratorMeta()
            {
                Instance = new ServerEnumeratorMeta();
                // Ensures that TPgServerEnumerator's static constructor has run by the time
                // Instance can be used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgServerEnumerator).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgServerEnumerator();
                return result;
            }
            
        }

        #endregion

    }
}
