using System.Collections.Generic;

namespace GalroVik.FW.Extension
{
    public static partial class ArrayBiDimensionnelle
    {

        /// <summary>
        /// Iterator sur les colonnes d'un tableau à deux dimensions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public static IEnumerable<T> Column<T>(this T[,] t, int columnIndex)
        {
            // Deferred: nothing is read until enumeration, so a bad columnIndex throws
            // IndexOutOfRangeException at the first item, not at the call. Length 0 yields
            // nothing.
            for (int i = 0; i < t.GetLength(0); i++)
                yield return (T)t.GetValue(i, columnIndex);
        }
        /// <summary>
        /// Iterator sur les lignes d'un tableau à deux dimensions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public static IEnumerable<T> Row<T>(this T[,] t, int rowIndex)
        {
            // Walks dimension 1, so a 3x4 array yields 4 items for any valid rowIndex; values are
            // read at enumeration time, reflecting later writes.
            for (int i = 0; i < t.GetLength(1); i++)
                yield return (T)t.GetValue(rowIndex, i);
        }
    }
}
