using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCollationUni")]
    public abstract partial class TCustomLiteCollationDesc : System.IDisposable
    {

        #region Class TCustomLiteCollationDesc

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CustomCollationDescMeta : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Class reference for the abstract collation base, with no parent link set here.
            /// </summary>
            public CustomCollationDescMeta()
            {
                FInstanceTypeHandle = typeof(TCustomLiteCollationDesc).TypeHandle;
            }
            static CustomCollationDescMeta()
            {
                Instance = new CustomCollationDescMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteCollationDesc).TypeHandle);
            }
            /// <summary>
            /// Uses reflection because the type is abstract; the arguments are resolved against its
            /// constructors at run time.
            /// </summary>
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection, System.String Name)
            {
                object result = System.Activator.CreateInstance(typeof(TCustomLiteCollationDesc), Connection, Name);
                return result;
            }
            /// <summary>
            /// Parameterless reflective overload, also targeting the abstract base type.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = System.Activator.CreateInstance(typeof(TCustomLiteCollationDesc));
                return result;
            }
            
        }

        #endregion

    }
}
