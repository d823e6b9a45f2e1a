/*
 * Wraps the session's ITransactionLocal to start, commit and roll back a local transaction on the
 * first connection of the transaction, and keeps the isolation level behind one property id.
 * StartTransaction must come first, since only it sets FITransactionLocal; Commit, Rollback and
 * ReleaseInterfaces each clear it again.
 */
using System;
using Borland.Delphi;
using Devart.Dac;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac
{
	/// <summary>The local transaction of a SQL Server session (ITransactionLocal of the session).</summary>
	public partial class TOLEDBTransaction
	{
		protected internal ITransactionLocal FITransactionLocal;

		public TOLEDBTransaction()
		{
		}

		protected internal TOLEDBConnection Connection
		{
			// Null when no connection has been added, so the transaction calls below need at least
			// one connection.
			get { return FConnections.Count > 0 ? FConnections[0] as TOLEDBConnection : null; }
		}

		public void ReleaseInterfaces()
		{
			FITransactionLocal = null;
		}

		public override void StartTransaction()
		{
			TOLEDBConnection Con = Connection;
			object IFace;
			OLEDBAccessUni.QueryIntf(Con.SessionProperties, typeof(ITransactionLocal).TypeHandle, out IFace);
			FITransactionLocal = IFace as ITransactionLocal;
			uint Level;
			// The isolation level comes from FIsolationLevel as set through SetProp; the level the
			// provider reports in Level is not used.
			Con.Check(FITransactionLocal.StartTransaction(OLEDBAccessUni.ConvertIsolationLevelToOLEDBIsoLevel(FIsolationLevel), 0, null, out Level), Con.Component, null, IntPtr.Zero);
			// The base bookkeeping runs only after the provider call has returned.
			base.StartTransaction();
		}

		public override void Commit()
		{
			Connection.Check(FITransactionLocal.Commit(false, XACTTC_SYNC, 0), Connection.Component, null, IntPtr.Zero);
			FITransactionLocal = null;
			base.Commit();
		}

		public override void Rollback()
		{
			Connection.Check(FITransactionLocal.Abort(IntPtr.Zero, false, false), Connection.Component, null, IntPtr.Zero);
			FITransactionLocal = null;
			base.Rollback();
		}

		public override bool SetProp(int Prop, object Value)
		{
			// Only property id 35 is handled here; every other id goes to the base class.
			if (Prop == 35)
			{
				FIsolationLevel = (TCRIsolationLevel)Value;
				return true;
			}
			return base.SetProp(Prop, Value);
		}

		public override bool GetProp(int Prop, out object Value)
		{
			if (Prop == 35)
			{
				Value = FIsolationLevel;
				return true;
			}
			return base.GetProp(Prop, out Value);
		}
	}
}
