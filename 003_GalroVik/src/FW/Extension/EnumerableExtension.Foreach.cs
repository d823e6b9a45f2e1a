using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroVik.FW.Extension
{
    public static partial class EnumerableExtension
    {
        /// <summary>
        /// appelle un action spécifique sur tous les éléments d'une liste ICollection<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="action"></param>
        public static void Foreach<T>(this ICollection<T> list, Action<T> action)
        {
            // Runs eagerly; if the action adds or removes items, the enumerator of List<T> throws
            // InvalidOperationException.
            foreach (T value in list)
                action(value);
        }
        /// <summary>
        /// appelle un action spécifique sur tous les éléments non null dans une liste ICollection<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="action"></param>
        public static void ForeachNotNull<T>(this ICollection<T> list, Action<T> action) where T : class
        {
            // The filter is evaluated lazily per item, so an item set to null before it is reached
            // is skipped.
            foreach (T value in list.Where(v => (v != null)))
                action(value);
        }
        /// <summary>
        /// appelle un action spécifique sur tous les éléments de la colonne i d'une liste de liste List<List<t>>
        /// nb: chaque liste intérieure doit avoir la même taille
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="action"></param>
        /// <param name="i">colonne à traiter</param>
        public static void ExecuteOnColumn<T>(this IList<List<T>> list, Action<T> action, int i)
        {
            // Each inner list must hold at least i+1 items, otherwise ArgumentOutOfRangeException
            // stops the loop midway after earlier actions already ran.
            foreach (List<T> ligne in list)
                action(ligne[i]);
        }

    }
}
