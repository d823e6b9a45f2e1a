/*
 * Wraps a rectangular T[,] grid whose size is fixed at construction, with get and set by (x, y),
 * lazy enumeration of one column (fixed x) or one line (fixed y), and enumeration of every cell
 * with x in the outer loop and y in the inner one. Indices are not checked here, so an
 * out-of-range x or y raises the array's IndexOutOfRangeException.
 */
using System.Collections;
using System.Collections.Generic;

namespace MyTableur.FW.Classe
{
    public partial class TableauBiDimension<T> : IEnumerable<T>
    {
        private T[,] valeurs;

        public TableauBiDimension(int countX, int countY)
        {
            this.valeurs = new T[countX, countY];
        }

        public int CountX
        {
            get { return this.valeurs.GetLength(0); }
        }

        public int CountY
        {
            get { return this.valeurs.GetLength(1); }
        }

        public void SetValeur(int x, int y, T value)
        {
            this.valeurs[x, y] = value;
        }

        public T GetValeur(int x, int y)
        {
            return this.valeurs[x, y];
        }

        /// <summary>
        /// Lazy iterator: an invalid x only fails when the sequence is first walked, not when this
        /// method is called.
        /// </summary>
        public IEnumerable<T> EnumererColonne(int x)
        {
            for (int y = 0; y < this.CountY; y++)
            {
                yield return this.valeurs[x, y];
            }
        }

        public IEnumerable<T> EnumererLigne(int y)
        {
            for (int x = 0; x < this.CountX; x++)
            {
                yield return this.valeurs[x, y];
            }
        }

        /// <summary>
        /// Walks x outer and y inner, so a 2x3 grid yields [0,0], [0,1], [0,2], [1,0], [1,1],
        /// [1,2].
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (int x = 0; x < this.CountX; x++)
            {
                for (int y = 0; y < this.CountY; y++)
                {
                    yield return this.valeurs[x, y];
                }
            }
        }

        /// <summary>
        /// The non-generic enumerator repeats the same x-outer, y-inner walk, boxing value-type
        /// elements.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            for (int x = 0; x < this.CountX; x++)
            {
                for (int y = 0; y < this.CountY; y++)
                {
                    yield return this.valeurs[x, y];
                }
            }
        }
    }
}
