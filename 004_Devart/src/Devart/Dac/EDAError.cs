/*
 * Supplies the factory for EDAError, linked as a child of the EDatabaseError factory prototype;
 * its static constructor publishes the prototype before running EDAError's static constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class EDAError : Borland.Vcl.EDatabaseError
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class DAErrorFactory : Borland.Vcl.EDatabaseError.DatabaseErrorClassRef
		{ 
			public DAErrorFactory() 
			{
				FInstanceTypeHandle = typeof(EDAError).TypeHandle;
				FClassParent = Borland.Vcl.EDatabaseError.DatabaseErrorClassRef.Prototype;
			}

			static DAErrorFactory()
			{
				Prototype = new Devart.Dac.EDAError.DAErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.EDAError).TypeHandle);
			}
			
			/// <summary>
			/// Builds the exception from a numeric error code and a message without throwing it;
			/// the caller throws.
			/// </summary>
			public virtual object CreateInstance(int ErrorCode, string Msg)
			{
				object Result = new EDAError(ErrorCode, Msg);
				return Result;
			}
		}
	}
}
