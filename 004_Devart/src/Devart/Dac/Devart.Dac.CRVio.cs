// Moved from Sdac/MSServicesUni.cs: the Dac (CRVio, CRHttp, CRVioTcpSSL) types that file held.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRVio")]
	public partial class TCRVioHandler : TCRVio
	{
		/// <summary>
		/// A class-reference object for the handler transport. It records the type its instances
		/// have and links to the base transport's class reference as its parent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class VioHandlerFactory : TCRVio.TCRVioClass
		{
			public VioHandlerFactory()
			{
				FInstanceTypeHandle = typeof(TCRVioHandler).TypeHandle;
				FClassParent = TCRVio.TCRVioClass.VioPrototype;
			}
			#region Class construction/destruction
			/// <summary>
			/// The single prototype, built when this factory type is first used.
			/// </summary>
			private static VioHandlerFactory VioHandlerPrototype;

			static VioHandlerFactory()
			{
				VioHandlerPrototype = new VioHandlerFactory();
				// Forces the handler class's static constructor to run, so its static state exists
				// before any instance is made through here.
				RuntimeHelpers.RunClassConstructor(typeof(TCRVioHandler).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance(string hostname, int port, TCRIOHandler IOHandler, string SSL_key, string SSL_cert, string SSL_ca)
			{
				// The arguments go to the constructor unchanged. The result is returned as object,
				// so callers cast it.
				object result = new TCRVioHandler(hostname, port, IOHandler, SSL_key, SSL_cert, SSL_ca);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.Dac.CRVioHttp")]
	public partial class TCRVioHttp : TCRVio, IDisposable
	{
		/// <summary>
		/// The same class-reference pattern for the HTTP transport, also parented to the base
		/// transport's reference.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class VioHttpFactory : TCRVio.TCRVioClass
		{
			public VioHttpFactory()
			{
				FInstanceTypeHandle = typeof(TCRVioHttp).TypeHandle;
				FClassParent = TCRVio.TCRVioClass.VioPrototype;
			}
			#region Class construction/destruction
			private static VioHttpFactory VioHttpPrototype;

			static VioHttpFactory()
			{
				VioHttpPrototype = new VioHttpFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCRVioHttp).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// The host name here is an AnsiString, unlike the handler factory's string.
			/// </summary>
			public virtual object CreateInstance(THttpOptions HttpOptions, Borland.Delphi.AnsiString hostname, int port)
			{
				object result = new TCRVioHttp(HttpOptions, hostname, port);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.Dac.CRDataBuffer")]
	public partial class TDataBuffer : IDisposable
	{
		/// <summary>
		/// Derives straight from the general class reference and sets no parent, unlike the
		/// transport factories.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DataBufferFactory : Borland.Delphi.DelphiClassRef
		{
			public DataBufferFactory()
			{
				FInstanceTypeHandle = typeof(TDataBuffer).TypeHandle;
			}
			#region Class construction/destruction
			private static DataBufferFactory DataBufferPrototype;

			static DataBufferFactory()
			{
				DataBufferPrototype = new DataBufferFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDataBuffer).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance(int ChunkSize)
			{
				// ChunkSize is passed through unchanged; any checking is left to the buffer's
				// constructor.
				object result = new TDataBuffer(ChunkSize);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.Dac.CRBase64")]
	public partial class TBase64
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class Base64Factory : Borland.Delphi.DelphiClassRef
		{
			public Base64Factory()
			{
				// Only the instance type is recorded; instances are made with no arguments.
				FInstanceTypeHandle = typeof(TBase64).TypeHandle;
			}
			#region Class construction/destruction
			private static Base64Factory Base64Prototype;

			static Base64Factory()
			{
				Base64Prototype = new Base64Factory();
				RuntimeHelpers.RunClassConstructor(typeof(TBase64).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance()
			{
				object result = new TBase64();
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.Dac.CRHttp")]
	public partial class HttpException : Exception
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class HttpExceptionFactory : Borland.Delphi.DelphiClassRef
		{
			public HttpExceptionFactory()
			{
				FInstanceTypeHandle = typeof(HttpException).TypeHandle;
			}
			#region Class construction/destruction
			private static HttpExceptionFactory HttpExceptionPrototype;

			static HttpExceptionFactory()
			{
				HttpExceptionPrototype = new HttpExceptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(HttpException).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance()
			{
				object result = new HttpException();
				return result;
			}

			/// <summary>
			/// The three overloads mirror the exception's constructors one for one.
			/// </summary>
			public virtual object CreateInstance(string message)
			{
				object result = new HttpException(message);
				return result;
			}

			public virtual object CreateInstance(string message, Exception innerException)
			{
				// Passing innerException keeps the original failure attached to the new exception.
				object result = new HttpException(message, innerException);
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Dac
{
	internal partial class WorkerThread : Borland.Vcl.TThread
	{
		/// <summary>
		/// Visible only within the assembly and to subclasses; its parent is the thread class
		/// reference.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class WorkerThreadFactory : Borland.Vcl.TThread.ThreadFactory
		{
			public WorkerThreadFactory()
			{
				FInstanceTypeHandle = typeof(WorkerThread).TypeHandle;
				FClassParent = Borland.Vcl.TThread.ThreadFactory.ThreadPrototype;
			}
			#region Class construction/destruction
			private static WorkerThreadFactory WorkerThreadPrototype;

			static WorkerThreadFactory()
			{
				WorkerThreadPrototype = new WorkerThreadFactory();
				RuntimeHelpers.RunClassConstructor(typeof(WorkerThread).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance(TThreadMethod ExecuteMethod, TThreadMethod AbortMethod)
			{
				// The two method delegates go to the worker thread in the order given: the execute
				// method first, then the abort method.
				object result = new WorkerThread(ExecuteMethod, AbortMethod);
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRVioTcpSSL")]
	public partial class TCRVioTcpSSL : TCRVioTcp
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class VioTcpSslFactory : TCRVioTcp.TCRVioTcpClass
		{
			public VioTcpSslFactory()
			{
				FInstanceTypeHandle = typeof(TCRVioTcpSSL).TypeHandle;
				// Parented to the TCP transport's class reference, matching the SSL transport
				// deriving from the TCP one.
				FClassParent = TCRVioTcp.TCRVioTcpClass.VioTcpPrototype;
			}
			#region Class construction/destruction
			private static VioTcpSslFactory VioTcpSslPrototype;

			static VioTcpSslFactory()
			{
				VioTcpSslPrototype = new VioTcpSslFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCRVioTcpSSL).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public virtual object CreateInstance(Borland.Delphi.AnsiString hostname, int port, Borland.Delphi.AnsiString SSL_key, Borland.Delphi.AnsiString SSL_cert, Borland.Delphi.AnsiString SSL_ca, Borland.Delphi.AnsiString SSL_capath, Borland.Delphi.AnsiString SSL_cipher)
			{
				// All seven arguments go to the constructor in the same order; nothing here checks
				// the key, certificate or cipher values.
				object result = new TCRVioTcpSSL(hostname, port, SSL_key, SSL_cert, SSL_ca, SSL_capath, SSL_cipher);
				return result;
			}
			#endregion
		}
	}
}
