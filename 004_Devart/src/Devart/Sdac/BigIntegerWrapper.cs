/*
 * Class info for the internal BigIntegerWrapper. The static constructor builds the single shared
 * Instance and then runs BigIntegerWrapper's own class constructor, and CreateInstance wraps a
 * caller-supplied pointer.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	internal partial class BigIntegerWrapper : IDisposable
	{
		#region BigIntegerWrapper.FVTClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class BigIntegerWrapperClassInfo : DelphiClassRef
		{
			internal static BigIntegerWrapperClassInfo Instance;
			public BigIntegerWrapperClassInfo()
			{
				this.FInstanceTypeHandle = typeof(BigIntegerWrapper).TypeHandle;
			}
			
			// Constructors
			static BigIntegerWrapperClassInfo()
			{
				Devart.Sdac.BigIntegerWrapper.BigIntegerWrapperClassInfo.Instance = new Devart.Sdac.BigIntegerWrapper.BigIntegerWrapperClassInfo();
				// Runs after Instance is assigned, so static initialization of BigIntegerWrapper
				// that reads it sees the object instead of null.
				RuntimeHelpers.RunClassConstructor((typeof(BigIntegerWrapper)).TypeHandle);
			}
			
			public virtual object CreateInstance(IntPtr BigIntegerPtr, bool Allocate)
			{
				object Result = new BigIntegerWrapper(BigIntegerPtr, Allocate);
				return Result;
			}
		}
		
		#endregion
	}
}
