/*
 * Gives TmrLogin a class reference that records its type handle and creates instances with the
 * parameterless constructor. The static constructor assigns Instance and then runs TmrLogin's
 * class constructor.
 */
namespace mrLogin
{
    #region Using
    using System;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    #endregion

    [TUnitName("mrLogin")]
    public partial class TmrLogin
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class LoginClassRef : DelphiClassRef
        {
            public static LoginClassRef Instance;
            public LoginClassRef()
            {
                // This class derives straight from DelphiClassRef, so no FClassParent is set here.
                FInstanceTypeHandle = typeof(TmrLogin).TypeHandle;
            }
            
            static LoginClassRef()
            {
                Instance = new TmrLogin.LoginClassRef();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrLogin).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object result = new TmrLogin();
                return result;
            }
        }
	}
}
