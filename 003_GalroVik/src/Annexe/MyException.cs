/*
 * Base application exception built only from a message.
 */
using System;

namespace GalroVik.Annexe
{
	[Serializable]
	public class MyException : Exception
	{
		public MyException(string message) : base(message)
		{
		}
	}
}
