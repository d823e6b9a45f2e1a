/*
 * Reads a member or method name out of a lambda expression over T. Each member name returned by
 * GetNomMembre is also recorded in a shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace GalroVik.Helper
{
	public static class ReflexionHelper<T> where T : class
	{
		/// <summary>
		/// Each closed type T gets its own list, and every GetNomMembre call appends to it, keeping
		/// duplicates.
		/// </summary>
		public static List<string> ProprietesList = new List<string>();
		public static string GetNomMembre<U>(Expression<Func<T, U>> expression)
		{

			string nomMembre = (expression.Body as MemberExpression).Member.Name;
			ProprietesList.Add(nomMembre);
			return nomMembre;
		}

		public static string GetNomFonction<U>(Expression<Func<T, U>> expression)
		{
			return (expression.Body as MethodCallExpression).Method.Name;
		}

		public static string GetNomProcedure(Expression<Action<T>> expression)
		{
			return (expression.Body as MethodCallExpression).Method.Name;
		}
	}


}
