/*
 * Wraps a comparison delegate as an IComparer so a lambda can be passed to APIs that sort or
 * search with a comparer.
 */
using System;
using System.Collections.Generic;

namespace GalroVik.FW.Classe
{
	public class GenericComparer<T> : IComparer<T>
	{
		public GenericComparer(Func<T, T, int> comparer)
		{
			this._Comparer = comparer;
		}

		public int Compare(T x, T y)
		{
			return this._Comparer(x, y);
		}

		private readonly Func<T, T, int> _Comparer;
	}
}
