/*
 * Runs an action with a time limit. The action and a sleeping timer task race, and a continuation
 * that fires on the first to finish records whether the timer won. The base class starts both
 * tasks and blocks until that continuation ends. A timed-out action is not stopped and keeps
 * running in the background.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GalroVik.FW.Classe
{
	public sealed class MyTimeoutTask : MyTimeoutTaskBase, IDisposable
	{
		public MyTimeoutTask(Action traitement, int timeout) : base(timeout)
		{
			this._Traitement = traitement;
		}

		/// <summary>
		/// Example: with a 500 ms timeout and an action taking 2 s, the timer finishes first,
		/// IsTimedOut becomes true and the call returns after about 500 ms.
		/// </summary>
		public void ExecuteTask()
		{
			this._TraitementTask = new Task(this._Traitement);
			this._TimeoutTask = new Task(delegate()
			{
				// Holds a pool thread for the whole timeout, in milliseconds.
				Thread.Sleep(this._Timeout);
			});
			this._WrapperTask = Task.Factory.ContinueWhenAny<bool>(new Task[]
			{
				this._TimeoutTask,
				this._TraitementTask
			}, (Task task) =>
			{
				// The winner is told apart by task Id, since the continuation only receives the
				// finished task.
				this.IsTimedOut = (this._TimeoutTask.Id == task.Id);
				// Une erreur du traitement remonte a l'appelant (dans une seule AggregateException)
				task.GetAwaiter().GetResult();
				return this.IsTimedOut;
			});
			base.ExecuteLogic(this._TraitementTask, this._TimeoutTask, this._WrapperTask);
		}

		public void Dispose()
		{
			// Une tache encore en cours (le perdant de la course) ne peut pas etre liberee
			if (this._TraitementTask != null && this._TraitementTask.IsCompleted)
			{
				this._TraitementTask.Dispose();
			}
			if (this._TimeoutTask != null && this._TimeoutTask.IsCompleted)
			{
				this._TimeoutTask.Dispose();
			}
			if (this._WrapperTask != null && this._WrapperTask.IsCompleted)
			{
				this._WrapperTask.Dispose();
			}
		}

		private readonly Action _Traitement;

		private Task _TraitementTask;

		private Task _TimeoutTask;

		private Task _WrapperTask;
	}
}
