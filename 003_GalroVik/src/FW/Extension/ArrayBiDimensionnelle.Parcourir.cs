using System.Collections;
using System.Collections.Generic;
namespace GalroVik.FW.Extension
{
    /// <summary>
    /// Extension de la classe T[array,array] ou T[,] 
    /// </summary>
    public static partial class ArrayBiDimensionnelle
    {
        /// <summary>
        /// Permet l'enumeration de T[]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static IEnumerable<T> ParcourirColonne<T>(this T[,] array, int column=1)
        {
            // The first index stays fixed at column and the second runs over GetLength(1). With
            // the default of 1, dimension 0 must have at least two entries. Otherwise GetValue
            // throws IndexOutOfRangeException, but only once enumeration starts, because the body
            // is deferred.
            for (var index = 0; index < array.GetLength(1); index++)
            {
                yield return (T)array.GetValue(column, index);
            }
            yield break;
        }
        /// <summary>
        /// Permet l'enumeration de T[]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static IEnumerable<T> ParcourirLigne<T>(this T[,] array, int line=0)
        {
            // The second index stays fixed at line and the first runs over GetLength(0). If the
            // second dimension is empty, the default of 0 is out of range, and the error only
            // shows up at the first MoveNext.
            for (var index = 0; index < array.GetLength(0); index++)
            {
                yield return (T)array.GetValue(index, line);
            }
            yield break;
        }

    }
}
