/*
 * Holds the timeout value and the thread-safe timed-out flag, and runs the start-and-wait sequence
 * for a subclass's three tasks.
 */
using System.Threading.Tasks;

namespace GalroVik.FW.Classe
{
	public abstract class MyTimeoutTaskBase
	{
		protected MyTimeoutTaskBase(int timeout)
		{
			this._Timeout = timeout;
			this.IsTimedOut = false;
		}

		/// <summary>
		/// Locked because the flag is written by the continuation thread and read by the caller.
		/// </summary>
		public bool IsTimedOut
		{
			get
			{
				lock (this._Verrou)
				{
					return this._IsTimedOut;
				}
			}
			set
			{
				lock (this._Verrou)
				{
					this._IsTimedOut = value;
				}
			}
		}

		public int Timeout
		{
			get
			{
				return this._Timeout;
			}
		}

		/// <summary>
		/// If any task is null nothing runs. Otherwise both tasks start, and the caller blocks
		/// until the first-to-finish continuation ends, so IsTimedOut is already set when this
		/// returns.
		/// </summary>
		protected virtual void ExecuteLogic(Task traitementtask, Task timeouttask, Task wrappertask)
		{
			if (traitementtask == null || timeouttask == null || wrappertask == null)
			{
				return;
			}
			traitementtask.Start();
			timeouttask.Start();
			wrappertask.Wait();
		}

		protected readonly int _Timeout;

		private readonly object _Verrou = new object();

		private bool _IsTimedOut;
	}
}
