/*
 * Holds one process-wide connection pool manager and a critical section meant to guard its
 * creation. The static constructor passes Finalization as a _FinalizeHandler to a system routine,
 * then starts with no manager. Finalization frees both.
 */
using Borland.Delphi;
using Borland.Vcl;
namespace Devart.Sdac.Units
{
	public sealed class MSConnectionPoolUni
	{
		internal static TMSConnectionPoolManager ConnectionPoolManager;
		
		internal static TCriticalSection LockPoolManagerCreate;

		static MSConnectionPoolUni()
		{
			Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
			InitializePoolManager();
		}
		
		 // Unit finalization sequence
		public static void Finalization()
		{
			try
			{
				// The manager is freed and set to null before its creation lock is freed.
				ConnectionPoolManager.Free();
				ConnectionPoolManager = null;
				LockPoolManagerCreate.Free();
			}
			finally
			{
			}
		}

		public static void InitializePoolManager()
		{
			ConnectionPoolManager = null;
			LockPoolManagerCreate = new TCriticalSection();
		}

	}
}
