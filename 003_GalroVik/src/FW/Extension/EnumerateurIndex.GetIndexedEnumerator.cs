using System.Collections.Generic;
using GalroVik.FW.Model;

namespace GalroVik.FW.Extension
{
    public static partial class EnumerateurIndex
    {
        /// <summary>
        /// Iterateur une collection en retournant le couple (valeur,indice)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static IEnumerable<MyIndex<T>> GetIndexedEnumerator<T>(this IEnumerable<T> t)
        {
            // Index counts from 0 in enumeration order; re-enumerating the result restarts it at
            // 0.
            int i = 0;
            foreach (T value in t)
                yield return new MyIndex<T>(value, i++);
        }
    }
}
