// Types of the OraTransaction unit that its callers use and no file declared.
using System.ComponentModel;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>A transaction of an Oracle session (its isolation level, rollback segment and name).</summary>
	[TUnitName("Devart.Odac.OraTransaction")]
	public partial class TOraTransaction : TDATransaction
	{
		protected internal TOraIsolationLevel FIsolationLevel;
		protected internal string FRollbackSegment = "";
		protected internal string FTransactionName = "";

		public TOraTransaction(Component Owner) : base(Owner)
		{
		}

		public new TOraIsolationLevel IsolationLevel
		{
			get { return FIsolationLevel; }
			set { FIsolationLevel = value; }
		}

		public string RollbackSegment
		{
			get { return FRollbackSegment; }
			set { FRollbackSegment = value ?? ""; }
		}

		public string TransactionName
		{
			get { return FTransactionName; }
			set { FTransactionName = value ?? ""; }
		}

		public void Savepoint(string Name)
		{
			DoSavepoint(Name);
		}

		public void RollbackToSavepoint(string Name)
		{
			DoRollbackToSavepoint(Name);
		}
	}

	[TUnitName("Devart.Odac.OraTransaction")]
	public class TGlobalCoordinator
	{
	}
}
