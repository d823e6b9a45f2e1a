using System.Collections.Generic;

namespace GalroVik.FW.Extension
{
    public static partial class ArrayBiDimensionnelle
    {
        /// <summary>
        /// Enumurateur pour tableau biDim
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arrayOfT"></param>
        /// <param name="rangY"></param>
        /// <returns></returns>
        public static IEnumerable<T> EnumerateDimensionX<T>(this T[,] arrayOfT, int rangY)
        {
            for (int x = 0; x < arrayOfT.GetLength(0); x++)
            {
                yield return (T)arrayOfT.GetValue(x, rangY);
            }
        }

        /// <summary>
        /// Enumurateur pour tableau biDim
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arrayOfT"></param>
        /// <param name="rangX"></param>
        /// <returns></returns>
        public static IEnumerable<T> EnumerateDimensionY<T>(this T[,] arrayOfT, int rangX)
        {
            for (int y = 0; y < arrayOfT.GetLength(1); y++)
            {
                yield return (T)arrayOfT.GetValue(rangX, y);
            }
        }
    }
}
