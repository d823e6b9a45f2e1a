/*
 * Declares the metaclass object for TUnixCrypt, which keeps one shared Instance and creates
 * TUnixCrypt objects with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgCryptUni")]
    public partial class TUnixCrypt
    {

        #region Class TUnixCrypt

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class UnixCryptMeta : Borland.Delphi.DelphiClassRef
        {
            public static new UnixCryptMeta Instance;

            public UnixCryptMeta()
            {
                // No parent metaclass is set; only the type handle of TUnixCrypt is recorded.
                FInstanceTypeHandle = typeof(TUnixCrypt).TypeHandle;
            }
            static UnixCryptMeta()
            {
                Instance = new UnixCryptMeta();
                // Runs TUnixCrypt's static constructor after Instance is built.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUnixCrypt).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TUnixCrypt();
                return result;
            }
            
        }

        #endregion

    }
}
