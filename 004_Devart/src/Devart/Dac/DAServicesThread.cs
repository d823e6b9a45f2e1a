/*
 * Defines factories for TCRNetManager and two thread types, TCRServicesThread and
 * TCRServiceNamesThread. The net manager factory stands alone on DelphiClassRef, while both thread
 * factories record their thread type and link to the TThread factory prototype as parent. Each
 * static constructor publishes the shared prototype and only then runs the target class's static
 * constructor. The thread factories pass their constructor arguments on unchanged, and the
 * names-thread factory accepts a TCRServicesThread, so one thread object is handed to the other.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TCRNetManager : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class NetManagerFactory : Borland.Delphi.DelphiClassRef
		{ 
			public NetManagerFactory() 
			{
				FInstanceTypeHandle = typeof(TCRNetManager).TypeHandle;
			}

			static NetManagerFactory()
			{
				Prototype = new Devart.Dac.TCRNetManager.NetManagerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRNetManager).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = new TCRNetManager();
				return Result;
			}
		}
	}

	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TCRServicesThread : TThread
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ServicesThreadFactory : Borland.Vcl.TThread.ThreadClassRef
		{ 
			public ServicesThreadFactory() 
			{
				FInstanceTypeHandle = typeof(TCRServicesThread).TypeHandle;
				FClassParent = Borland.Vcl.TThread.ThreadClassRef.Prototype;
			}

			static ServicesThreadFactory()
			{
				Prototype = new Devart.Dac.TCRServicesThread.ServicesThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRServicesThread).TypeHandle);
			}
			
			/// <summary>
			/// Passes List and Keywords straight to the thread constructor; whether the thread
			/// starts at once is decided there, not here.
			/// </summary>
			public override object CreateInstance(Borland.Vcl.TStrings List, [In] string Keywords)
			{
				object Result = new TCRServicesThread(List, Keywords);
				return Result;
			}
		}
	}

	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TCRServiceNamesThread : TThread
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ServiceNamesThreadFactory : Borland.Vcl.TThread.ThreadClassRef
		{ 
			public ServiceNamesThreadFactory() 
			{
				FInstanceTypeHandle = typeof(TCRServiceNamesThread).TypeHandle;
				FClassParent = Borland.Vcl.TThread.ThreadClassRef.Prototype;
			}

			static ServiceNamesThreadFactory()
			{
				Prototype = new Devart.Dac.TCRServiceNamesThread.ServiceNamesThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRServiceNamesThread).TypeHandle);
			}
			
			/// <summary>
			/// Server and Keywords are forwarded together with the services thread; a null Services
			/// reaches the constructor unchecked.
			/// </summary>
			public override object CreateInstance([In] string Server, TCRServicesThread Services, [In] string Keywords)
			{
				object Result = new TCRServiceNamesThread(Server, Services, Keywords);
				return Result;
			}
		}
	}
}
