/*
 * Supplies class-reference factories for SessionHandle and TClientEntry. Each static constructor
 * first stores a new factory in a static field, then forces the target class's own static
 * constructor to run, so the factory exists before that class initializes. Each instance records
 * the target's type handle, and CreateInstance passes its arguments to the matching constructor.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace Borland.Vcl
{
	internal partial class SessionHandle : System.IDisposable
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal partial class SessionHandleFactory : Borland.Delphi.DelphiClassRef
		{
			static SessionHandleFactory()
			{
				eqm = new SessionHandleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionHandle).TypeHandle);
			}

			public SessionHandleFactory()
			{
				FInstanceTypeHandle = typeof(SessionHandle).TypeHandle;
			}

			public virtual object CreateInstance()
			{
				object result = new SessionHandle();
				return result;
			}
		}
	}

	/// <summary>
	/// Description résumée de TClientEntry.
	/// </summary>
	[TUnitNameAttribute("Borland.Vcl.Db")]
	public partial class TClientEntry
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class ClientEntryFactory : Borland.Delphi.DelphiClassRef
		{
			static ClientEntryFactory()
			{
				eqt = new ClientEntryFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClientEntry).TypeHandle);
			}

			public ClientEntryFactory()
			{
				FInstanceTypeHandle = typeof(TClientEntry).TypeHandle;
			}

			/// <summary>
			/// The In attributes only matter for interop marshaling, so a managed caller gets the
			/// same TClientEntry as when passing the client object and change handler directly.
			/// </summary>
			public virtual object CreateInstance(
				[System.Runtime.InteropServices.In]object AClient,
				[System.Runtime.InteropServices.In]TConnectChangeEvent AEvent)
			{
				object result = new TClientEntry(AClient, AEvent);
				return result;
			}
		}
	}
}
