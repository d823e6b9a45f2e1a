using System;

using System.Timers;
using System.Windows.Threading;

namespace GalroVik.Helper
{
	public static class TimerHelper
	{
		public static void AttendreDansUnAutreThread(double millisecond, Action action, Dispatcher dispatcher = null)
		{
			// Timer defaults to AutoReset, so it is turned off here and the timer is disposed
			// when it fires, running the action once.
			var timer = new Timer(millisecond);
			timer.AutoReset = false;
			timer.Elapsed +=
				(o, e) =>
				{
					timer.Dispose();
					if (dispatcher == null)
					{
						action();
					}
					else
					{
						// Invoke blocks the timer thread until the dispatcher thread has run the
						// action.
						dispatcher.Invoke(action);						
					}
				};
			timer.Start();
		}

	}
}
