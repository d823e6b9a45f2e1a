using System;

using System.Timers;
using System.Windows.Threading;

namespace GalroVik.Helper
{
	public static class TimerHelper
	{
		public static void AttendreDansUnAutreThread(double millisecond, Action action, Dispatcher dispatcher = null)
		{
			// Timer defaults to AutoReset, so the action repeats every interval until the timer is
			// stopped or collected.
			var timer = new Timer(millisecond);
			timer.Elapsed +=
				(o, e) =>
				{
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
