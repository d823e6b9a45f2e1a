/*
 * Event data carrying a single text message, set once at construction.
 */
using System;

namespace GalroVik.Events
{
	public class MessageEventArgs : EventArgs
	{
		public MessageEventArgs(string message)
		{
			this.Message = message;
		}

		public string Message { get; private set; }
	}
}
