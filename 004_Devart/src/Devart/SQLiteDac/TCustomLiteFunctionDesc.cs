/*
 * Declares the metaclass object for SQLite function descriptors, which keeps one Instance and
 * records the type handle of the abstract TCustomLiteFunctionDesc without a parent metaclass.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteFunctionUni")]
    public abstract partial class TCustomLiteFunctionDesc : System.IDisposable
    {

        #region Class TCustomLiteFunctionDesc

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DelphiSelf : Borland.Delphi.DelphiClassRef
        {
            public static DelphiSelf Instance;
            public DelphiSelf()
            {
                FInstanceTypeHandle = typeof(TCustomLiteFunctionDesc).TypeHandle;
            }
            static DelphiSelf()
            {
                Instance = new DelphiSelf();
                // Forces the descriptor class's static constructor to run as soon as Instance
                // exists, before any other member of this metaclass is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteFunctionDesc).TypeHandle);
            }
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection, System.String Name, int ParamCount)
            {
                object result = System.Activator.CreateInstance(typeof(TCustomLiteFunctionDesc), Connection, Name, ParamCount);
                return result;
            }
            
        }

        #endregion

    }
}
