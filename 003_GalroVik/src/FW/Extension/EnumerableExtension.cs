/*
 * Extension methods over sequences and lists that run an action per item, drop one reference,
 * compare two lists by membership, append items and turn nested sequences into nested string
 * lists. Each method stands alone and shares no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroVik.FW.Extension
{
    /// <summary>
    /// Extension des méthodes sur les classes dérivant de IEnumerable
    /// </summary>
    public static partial class EnumerableExtension
    {
        /// <summary>
        /// Exécute une action pour chaque élément d’un <see cref="System.Collections.Generic.IEnumerable"/>.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> instance, Action<T> action)
        {
            foreach (T item in instance)
	        {
		        action(item);
	        }
        }

        /// <summary>
        /// Retourne tous les éléments sauf l'élément exclu
        /// </summary>
        public static IEnumerable<T> Sauf<T>(this IEnumerable<T> enumerable, T elementexclu) where T : class
        {
            foreach (T element in enumerable)
            {

                // With T limited to classes, != compares references, so every occurrence of that
                // exact instance is skipped; filtering only runs once the result is enumerated.
                if (element != elementexclu)
                {
                    yield return element;
                }
            }
        }


        public static bool IsEqualTo<T>(this System.Collections.Generic.IList<T> list1, System.Collections.Generic.IList<T> list2)
        {
            if (list1 == null)
                return list2 == null;

            if (list2 == null)
                return false;

            if (list1.Count != list2.Count)
                return false;

            if (list1.Count == 0)
                return true;

            // The check is membership only and ignores order: [a,a,b] against [a,b,b] has equal
            // counts and every item is found, so it returns true.
            return list1.All(list2.Contains);
        }

        public static void  AddRange<T>(this IList<T> liste,IEnumerable<T> enumerable)
        {
            foreach (T v in enumerable)
            {
                // Items are appended one at a time in enumeration order.
                liste.Add(v);
            }
        }

        public static List<List<string>> ConvertTToString<T>(this IEnumerable<IEnumerable<T>> liste)
        {
            // Null elements become null strings, and both levels are copied into lists right away.
            return liste.Select(c => c.Select(c2 => c2?.ToString()).ToList()).ToList();
        }
    }
}
