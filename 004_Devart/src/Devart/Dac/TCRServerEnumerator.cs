/*
 * Supplies the parameterless factory for TCRServerEnumerator; the instance constructor records its
 * type handle, and the static constructor publishes the prototype before running the enumerator's
 * static constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TCRServerEnumerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ServerEnumeratorFactory : Borland.Delphi.DelphiClassRef
		{ 
			public ServerEnumeratorFactory() 
			{
				FInstanceTypeHandle = typeof(TCRServerEnumerator).TypeHandle;
			}

			static ServerEnumeratorFactory()
			{
				Prototype = new Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRServerEnumerator).TypeHandle);
			}
			
			/// <summary>
			/// Returns a fresh enumerator on every call; the prototype itself is never returned.
			/// </summary>
			public virtual object CreateInstance()
			{
				object Result = new TCRServerEnumerator();
				return Result;
			}
		}
	}
}
