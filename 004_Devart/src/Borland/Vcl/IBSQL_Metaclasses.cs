/*
 * Registers one factory per class, covering SQL variables, blob streams, batches, error types, a
 * monitor hook and a worker thread. Every factory follows one pattern. Its static constructor
 * stores a new factory in a static field, then forces the target class's static constructor with
 * RuntimeHelpers.RunClassConstructor. Its instance constructor records the target type handle.
 * Factories that derive from another factory also point FClassParent at that parent's stored
 * instance, so the factories form a chain that follows the class hierarchy. CreateInstance
 * overloads mirror the target's constructors, pass their arguments through and return the new
 * object typed as object.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;

namespace Borland.Vcl
{
	/// <summary>
	/// Description résumée de TIBXSQLVAR.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public partial class TIBXSQLVAR : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class XsqlVarFactory : Borland.Delphi.DelphiClassRef
		{
			/// <summary>
			/// Runs once per application domain, on first use of XsqlVarFactory. erb is assigned
			/// before TIBXSQLVAR's static constructor is forced, so it is already set while that
			/// initializer runs.
			/// </summary>
			static XsqlVarFactory()
			{
				erb = new XsqlVarFactory();
				// RunClassConstructor runs TIBXSQLVAR's type initializer now if it has not run
				// yet. A type initializer runs at most once, so later calls have no further
				// effect.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBXSQLVAR).TypeHandle);
			}

			public XsqlVarFactory()
			{
				FInstanceTypeHandle = typeof(TIBXSQLVAR).TypeHandle;
			}

			/// <summary>
			/// No checks are made here: the descriptor area and the query, null included, go
			/// straight to the TIBXSQLVAR constructor.
			/// </summary>
			public virtual object CreateInstance(
				TIBXSQLDA Parent,
				TIBSQL Query)
			{
				object result = new TIBXSQLVAR(Parent, Query);
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TSQLVAR.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public abstract partial class TSQLVAR
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class SqlVarFactory : Borland.Delphi.DelphiClassRef
		{
			static SqlVarFactory()
			{
				// erc is the SqlVarFactory instance that SqlVarV1Factory and SqlVarV2Factory read
				// as their FClassParent. Their reads of erc trigger this static constructor if it
				// has not run, so they find erc set.
				erc = new SqlVarFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLVAR).TypeHandle);
			}

			public SqlVarFactory()
			{
				FInstanceTypeHandle = typeof(TSQLVAR).TypeHandle;
			}

			/// <summary>
			/// SqlVarV1Factory and SqlVarV2Factory override this to construct their own classes
			/// directly with new.
			/// </summary>
			public virtual object CreateInstance()
			{
				object result = System.Activator.CreateInstance(typeof(TSQLVAR));
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TIBBlobStream.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBBlob")]
	public partial class TIBBlobStream : TStream, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class BlobStreamFactory : TStream.__n1c0dd6dac780f440f92f6aac
		{
			static BlobStreamFactory()
			{
				// Uses the same two-step static setup as the other factories: store erd, then
				// force TIBBlobStream's static constructor.
				erd = new BlobStreamFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBBlobStream).TypeHandle);
			}

			public BlobStreamFactory()
			{
				FInstanceTypeHandle = typeof(TIBBlobStream).TypeHandle;
				// This factory derives from the TStream factory rather than from DelphiClassRef
				// directly. It takes that factory's __nb235c1e93c71e7796b98d39c member as its
				// FClassParent, which places it under TStream in the chain.
				FClassParent = TStream.__n1c0dd6dac780f440f92f6aac.__nb235c1e93c71e7796b98d39c;
			}

			/// <summary>
			/// Because this is an override, a caller holding this factory through the TStream
			/// factory type still gets a TIBBlobStream from the parameterless call.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TIBBlobStream();
				return result;
			}
		}
	}

	internal partial class ResourceHolder : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal partial class ResourceHolderFactory : Borland.Delphi.DelphiClassRef
		{
			static ResourceHolderFactory()
			{
				// ResourceHolder is internal, so this factory can only be reached from inside this
				// assembly.
				ere = new ResourceHolderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ResourceHolder).TypeHandle);
			}

			public ResourceHolderFactory()
			{
				FInstanceTypeHandle = typeof(ResourceHolder).TypeHandle;
			}

			public virtual object CreateInstance()
			{
				object result = new ResourceHolder();
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de IGDSLibrary.
	/// </summary>
	internal partial class GdsLibraryImpl : IGDSLibrary
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal partial class GdsLibraryFactory : Borland.Delphi.DelphiClassRef
		{
			static GdsLibraryFactory()
			{
				erf = new GdsLibraryFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GdsLibraryImpl).TypeHandle);
			}

			public GdsLibraryFactory()
			{
				FInstanceTypeHandle = typeof(GdsLibraryImpl).TypeHandle;
			}

			/// <summary>
			/// Each call returns a new GdsLibraryImpl rather than a shared one.
			/// </summary>
			public virtual object CreateInstance()
			{
				object result = new GdsLibraryImpl();
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de EIBClientError.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IB")]
	public partial class EIBClientError : EIBError
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class ClientErrorFactory : EIBError.apa
		{
			static ClientErrorFactory()
			{
				erg = new ClientErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIBClientError).TypeHandle);
			}

			public ClientErrorFactory()
			{
				FInstanceTypeHandle = typeof(EIBClientError).TypeHandle;
				// All three error factories in this file set FClassParent to EIBError.apa.eqw, so
				// they share one parent entry in the chain.
				FClassParent = EIBError.apa.eqw;
			}

			/// <summary>
			/// The five overloads replace the matching virtual ones inherited from EIBError.apa,
			/// and each calls the EIBClientError constructor with the same parameter list. For
			/// example, CreateInstance(5, "x") resolves to this (int, string) form, while
			/// CreateInstance(5, 7, "x") takes the next one.
			/// </summary>
			public override object CreateInstance(
				int ASQLCode,
				string Msg)
			{
				object result = new EIBClientError(ASQLCode, Msg);
				return result;
			}

			public override object CreateInstance(
				int ASQLCode,
				int AIBErrorCode,
				string Msg)
			{
				object result = new EIBClientError(ASQLCode, AIBErrorCode, Msg);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new EIBClientError();
				return result;
			}

			public override object CreateInstance(
				string message)
			{
				object result = new EIBClientError(message);
				return result;
			}

			public override object CreateInstance(
				string message,
				Exception innerException)
			{
				object result = new EIBClientError(
					message,
					innerException);
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de EIBInterBaseError.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IB")]
	public partial class EIBInterBaseError : EIBError
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class InterBaseErrorFactory : EIBError.apa
		{
			/// <summary>
			/// Same layout as ClientErrorFactory; only the class constructed differs, and the
			/// factory is stored in erh.
			/// </summary>
			static InterBaseErrorFactory()
			{
				erh = new InterBaseErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIBInterBaseError).TypeHandle);
			}

			public InterBaseErrorFactory()
			{
				FInstanceTypeHandle = typeof(EIBInterBaseError).TypeHandle;
				FClassParent = EIBError.apa.eqw;
			}

			public override object CreateInstance(
				int ASQLCode,
				string Msg)
			{
				object result = new EIBInterBaseError(ASQLCode, Msg);
				return result;
			}

			public override object CreateInstance(
				int ASQLCode,
				int AIBErrorCode,
				string Msg)
			{
				object result = new EIBInterBaseError(
					ASQLCode,
					AIBErrorCode,
					Msg);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new EIBInterBaseError();
				return result;
			}

			public override object CreateInstance(
				string message)
			{
				object result = new EIBInterBaseError(message);
				return result;
			}

			public override object CreateInstance(
				string message,
				Exception innerException)
			{
				object result = new EIBInterBaseError(
					message,
					innerException);
				return result;
			}
		}
	}

	[TUnitNameAttribute("Borland.Vcl.IB")]
	public partial class EIBInterBaseRoleError : EIBError
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class InterBaseRoleErrorFactory : EIBError.apa
		{
			/// <summary>
			/// Same layout again for EIBInterBaseRoleError, with the factory stored in eri.
			/// </summary>
			static InterBaseRoleErrorFactory()
			{
				eri = new InterBaseRoleErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIBInterBaseRoleError).TypeHandle);
			}

			public InterBaseRoleErrorFactory()
			{
				FInstanceTypeHandle = typeof(EIBInterBaseRoleError).TypeHandle;
				FClassParent = EIBError.apa.eqw;
			}

			public override object CreateInstance(
				int ASQLCode,
				string Msg)
			{
				object result = new EIBInterBaseRoleError(ASQLCode, Msg);
				return result;
			}

			public override object CreateInstance(
				int ASQLCode,
				int AIBErrorCode,
				string Msg)
			{
				object result = new EIBInterBaseRoleError(
					ASQLCode,
					AIBErrorCode,
					Msg);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new EIBInterBaseRoleError();
				return result;
			}

			public override object CreateInstance(
				string message)
			{
				object result = new EIBInterBaseRoleError(message);
				return result;
			}

			public override object CreateInstance(
				string message,
				Exception innerException)
			{
				object result = new EIBInterBaseRoleError(
					message,
					innerException);
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TSQLVAR_V1.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public partial class TSQLVAR_V1 : TSQLVAR
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class SqlVarV1Factory : TSQLVAR.SqlVarFactory
		{
			static SqlVarV1Factory()
			{
				erj = new SqlVarV1Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLVAR_V1).TypeHandle);
			}

			public SqlVarV1Factory()
			{
				// The base SqlVarFactory constructor has already set the handle to TSQLVAR's. This
				// line overwrites it, so the factory reports TSQLVAR_V1.
				FInstanceTypeHandle = typeof(TSQLVAR_V1).TypeHandle;
				// Reading erc triggers SqlVarFactory's static constructor if it has not run, so
				// the parent link is the stored SqlVarFactory.
				FClassParent = TSQLVAR.SqlVarFactory.erc;
			}

			/// <summary>
			/// Overrides SqlVarFactory.CreateInstance, so a caller using erj through the
			/// SqlVarFactory type gets a TSQLVAR_V1.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TSQLVAR_V1();
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TSQLVAR_V2.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public partial class TSQLVAR_V2 : TSQLVAR
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class SqlVarV2Factory : TSQLVAR.SqlVarFactory
		{
			static SqlVarV2Factory()
			{
				erk = new SqlVarV2Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLVAR_V2).TypeHandle);
			}

			public SqlVarV2Factory()
			{
				// As in SqlVarV1Factory, this overwrites the TSQLVAR handle set by the base
				// constructor. The parent is the same erc, so the V1 and V2 factories are siblings
				// in the chain.
				FInstanceTypeHandle = typeof(TSQLVAR_V2).TypeHandle;
				FClassParent = TSQLVAR.SqlVarFactory.erc;
			}

			public override object CreateInstance()
			{
				object result = new TSQLVAR_V2();
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TIBBatchInput.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public abstract partial class TIBBatchInput : TIBBatch
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class BatchInputFactory : TIBBatch.BatchFactory
		{
			/// <summary>
			/// Source order does not matter here. BatchFactory appears later in the file, but the
			/// read of erm below triggers its static constructor on first access, and that
			/// constructor sets erm.
			/// </summary>
			static BatchInputFactory()
			{
				erl = new BatchInputFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBBatchInput).TypeHandle);
			}

			public BatchInputFactory()
			{
				FInstanceTypeHandle = typeof(TIBBatchInput).TypeHandle;
				FClassParent = TIBBatch.BatchFactory.erm;
			}

			/// <summary>
			/// Overrides BatchFactory.CreateInstance, passing the TIBBatchInput type object to
			/// Activator instead of naming a constructor.
			/// </summary>
			public override object CreateInstance()
			{
				object result = System.Activator.CreateInstance(typeof(TIBBatchInput));
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TIBBatch.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public abstract partial class TIBBatch
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class BatchFactory : Borland.Delphi.DelphiClassRef
		{
			static BatchFactory()
			{
				erm = new BatchFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBBatch).TypeHandle);
			}

			public BatchFactory()
			{
				FInstanceTypeHandle = typeof(TIBBatch).TypeHandle;
			}

			public virtual object CreateInstance()
			{
				object result = System.Activator.CreateInstance(typeof(TIBBatch));
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TIBBatchOutput.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public abstract partial class TIBBatchOutput : TIBBatch
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class BatchOutputFactory : TIBBatch.BatchFactory
		{
			static BatchOutputFactory()
			{
				ern = new BatchOutputFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBBatchOutput).TypeHandle);
			}

			public BatchOutputFactory()
			{
				// Overwrites the TIBBatch handle stored by the BatchFactory constructor, then
				// links to erm like BatchInputFactory does, making the input and output factories
				// siblings.
				FInstanceTypeHandle = typeof(TIBBatchOutput).TypeHandle;
				FClassParent = TIBBatch.BatchFactory.erm;
			}

			public override object CreateInstance()
			{
				object result = System.Activator.CreateInstance(typeof(TIBBatchOutput));
				return result;
			}
		}
	}

	[TUnitNameAttribute("Borland.Vcl.IBSQL")]
	public partial class TIBOutputXML
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class OutputXmlFactory : Borland.Delphi.DelphiClassRef
		{
			static OutputXmlFactory()
			{
				// TIBOutputXML's factory follows the plain pattern: it is stored in ero, sets no
				// FClassParent and uses parameterless construction.
				ero = new OutputXmlFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBOutputXML).TypeHandle);
			}

			public OutputXmlFactory()
			{
				FInstanceTypeHandle = typeof(TIBOutputXML).TypeHandle;
			}

			public virtual object CreateInstance()
			{
				object result = new TIBOutputXML();
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de IIBSQLMonitorHook.
	/// </summary>
	internal partial class SqlMonitorHook : IIBSQLMonitorHook, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal partial class SqlMonitorHookFactory : Borland.Delphi.DelphiClassRef
		{
			static SqlMonitorHookFactory()
			{
				// Stored in erq. SqlMonitorHook is internal, so, like the other internal classes
				// here, its factory can only be reached within this assembly.
				erq = new SqlMonitorHookFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SqlMonitorHook).TypeHandle);
			}

			public SqlMonitorHookFactory()
			{
				FInstanceTypeHandle = typeof(SqlMonitorHook).TypeHandle;
			}

			public virtual object CreateInstance()
			{
				object result = new SqlMonitorHook();
				return result;
			}
		}
	}

	internal partial class WorkerThread : TThread
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal partial class WorkerThreadFactory : TThread.__n91075248e8f09c5a3bfe1d5a
		{
			static WorkerThreadFactory()
			{
				ers = new WorkerThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WorkerThread).TypeHandle);
			}

			public WorkerThreadFactory()
			{
				FInstanceTypeHandle = typeof(WorkerThread).TypeHandle;
				// Uses the same parent member as TIBBlobStream's factory, but taken from the
				// TThread factory, which places WorkerThreadFactory under TThread in the chain.
				FClassParent = TThread.__n91075248e8f09c5a3bfe1d5a.__nb235c1e93c71e7796b98d39c;
			}

			/// <summary>
			/// Each call creates a separate WorkerThread through its parameterless constructor.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new WorkerThread();
				return result;
			}
		}
	}
}
