/*
 * Event data carrying a single value of any type, set once at construction.
 */
using System;

namespace GalroVik.Events
{
	public class EventArgs<T> : EventArgs
	{
		public EventArgs(T arg)
		{
			this.Propriete = arg;
		}

		public T Propriete { get; private set; }
	}
}
