/*
 * Holds the internal factory for MethodDescThread, a child of the TThread factory prototype, which
 * builds the thread for a given TMethodDesc.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;


namespace Devart.Odac
{
	internal partial class MethodDescThread : TThread
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new protected internal partial class MethodDescThreadFactory : Borland.Vcl.TThread.ThreadClassRef
		{ 
			public MethodDescThreadFactory() 
			{
				FInstanceTypeHandle = typeof(MethodDescThread).TypeHandle;
				FClassParent = Borland.Vcl.TThread.ThreadClassRef.Prototype;
			}

			static MethodDescThreadFactory()
			{
				Prototype = new Devart.Odac.MethodDescThread.MethodDescThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.MethodDescThread).TypeHandle);
			}
			
			/// <summary>
			/// CreateSuspended is forwarded as is to the thread constructor; this factory never
			/// starts or resumes the thread itself.
			/// </summary>
			public virtual object CreateInstance(Devart.Odac.TMethodDesc MethodDesc, bool CreateSuspended)
			{
				object Result = new MethodDescThread(MethodDesc, CreateSuspended);
				return Result;
			}
		}
	}
}
