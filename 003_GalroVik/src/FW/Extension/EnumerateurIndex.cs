using System.Collections;
using System.Collections.Generic;
using GalroVik.FW.Model;

namespace GalroVik.FW.Extension
{
    /// <summary>
    /// Permet d'enumerer le contenu des indexs de n'importe quels type de liste
    /// </summary>
    public static partial class EnumerateurIndex
    {
        /// <summary>
        /// Enumerateur de liste<T> Retourne l'element 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IEnumerable<MyIndex<T>> Enumerer<T>(this IEnumerable<T> list)
        {
            // Positions start at zero: { "a", "b" } yields (a, 0) then (b, 1).
            var cpt = 0;
            foreach (var valeurContenu in list)
            {
                yield return new MyIndex<T>(valeurContenu, cpt);
                // The counter goes up after the yield, so the item handed out carries the position
                // it had before the increment.
                cpt++;
            }
            // This is deferred, so each new enumeration starts again at position zero.
            yield break;
        }

    }
}
