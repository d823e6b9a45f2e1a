/*
 * Extension methods over rectangular two-dimensional arrays. They cover projecting each element
 * into a new array of the same shape, transposing, flattening with the first index outer, and
 * copying one array into another at an offset. IsIn tests whether a cell falls inside a block of
 * lines and columns. Ecrire uses Intervertir to transpose its cell grid and Enumerer to test for
 * non-null cells.
 */
using MyTableur.FW.Classe;
using MyTableur.FW.Interface;
using System;
using System.Collections.Generic;

namespace MyTableur.FW.Extension
{
    /// <summary>
    /// Extension concernant les cellules d'un tableur
    /// </summary>
    public static partial class ExtensionCellule
    {
        /// <summary>
        /// Every element must be a non-null tuple; a null entry throws NullReferenceException when
        /// its Item1 is read.
        /// </summary>
        public static T1[,] SelectT1<T1, T2>(this Tuple<T1, T2>[,] values)
        {
            var result = new T1[values.GetLength(0), values.GetLength(1)];
            for (int x = 0; x < values.GetLength(0); x++)
            {
                for (int y = 0; y < values.GetLength(1); y++)
                {
                    result[x, y] = values[x, y].Item1;
                }
            }
            return result;
        }

        public static T2[,] SelectT2<T1, T2>(this Tuple<T1, T2>[,] values)
        {
            var result = new T2[values.GetLength(0), values.GetLength(1)];
            for (int x = 0; x < values.GetLength(0); x++)
            {
                for (int y = 0; y < values.GetLength(1); y++)
                {
                    result[x, y] = values[x, y].Item2;
                }
            }
            return result;
        }

        /// <summary>
        /// func is called for every position, null cells included, in x-outer order.
        /// </summary>
        public static T[,] Select<T>(this CelluleTableur[,] cells, Func<CelluleTableur, T> func)
        {
            var result = new T[cells.GetLength(0), cells.GetLength(1)];
            for (int x = 0; x < cells.GetLength(0); x++)
            {
                for (int y = 0; y < cells.GetLength(1); y++)
                {
                    result[x, y] = func(cells[x, y]);
                }
            }
            return result;
        }

        /// <summary>
        /// Inverse les x et les y d'un tableau bidimensionel
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tables"></param>
        /// <returns>Le tableau x et y inverser</returns>
        public static T[,] Intervertir<T>(this T[,] tables)
        {
            // Dimensions swap: a 2x3 input gives a 3x2 result, and tables[1,2] lands at
            // finalTable[2,1].
            var finalTable = new T[tables.GetLength(1), tables.GetLength(0)];
            for (int x = 0; x < tables.GetLength(0); x++)
            {
                for (int y = 0; y < tables.GetLength(1); y++)
                {
                    finalTable[y, x] = tables[x, y];
                }
            }
            return finalTable;
        }

        public static IEnumerable<T> Enumerer<T>(this T[,] tables)
        {
            for (int x = 0; x < tables.GetLength(0); x++)
            {
                for (int y = 0; y < tables.GetLength(1); y++)
                {
                    yield return tables[x, y];
                }
            }
        }

        /// <summary>
        /// There is no bounds check, so the inserted block must fit inside the target starting at
        /// (xDepart, yDepart). Otherwise the array throws IndexOutOfRangeException part-way
        /// through, and the elements already copied stay in place.
        /// </summary>
        public static void Inserer<T>(this T[,] tables, T[,] tableAInserer, int xDepart, int yDepart)
        {
            for (int x = 0; x < tableAInserer.GetLength(0); x++)
            {
                for (int y = 0; y < tableAInserer.GetLength(1); y++)
                {
                    tables[x + xDepart, y + yDepart] = tableAInserer[x, y];
                }
            }
        }

        public static bool IsIn(this IMyRange range, IMyRange rangeHautGauche, int nbLigne, int nbColonne, int offsetLigne = 0, int offsetColonne = 0)
        {
            return rangeHautGauche.Colonne - offsetColonne <= range.Colonne && rangeHautGauche.Colonne - offsetColonne + nbColonne > range.Colonne
                && rangeHautGauche.Ligne - offsetLigne <= range.Ligne && rangeHautGauche.Ligne - offsetLigne + nbLigne > range.Ligne;
        }
    }
}
