using Borland.Delphi;
using Devart.Dac;

namespace Devart.Sdac
{
	/// <summary>Runs a record set's fetch on a thread of its own (non-blocking fetch).</summary>
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBThreadWrapper : TCRThreadWrapper
	{
		public TOLEDBThreadWrapper(TCRThread.CrThreadClassInfo ThreadClass, bool CreateSuspended) : base(ThreadClass, CreateSuspended)
		{
		}
	}

	/// <summary>A thread that runs one method (FRunMethod).</summary>
	public partial class TExecuteThread
	{
		protected internal TRunMethod FRunMethod;

		public TExecuteThread(TCRThreadWrapper Owner) : base(Owner)
		{
		}

		protected internal override void Execute()
		{
			if (FRunMethod != null)
				FRunMethod();
		}
	}
}
